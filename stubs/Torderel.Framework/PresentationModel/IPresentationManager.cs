// Stand-in for the vendor framework's presentation manager: redraws the open windows after their presentation changed.
namespace Torderel.Framework.PresentationModel
{
    public interface IPresentationManager
    {
        void UpdatePresentations();

        /// <summary>Merges the named resource set into the presentation, then redraws.</summary>
        void UpdatePresentations(string resourceName, bool replace);
    }
}
