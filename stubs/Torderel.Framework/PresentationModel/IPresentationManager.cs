// Stand-in for the vendor framework's presentation manager: redraws the open windows after their presentation changed.
namespace Torderel.Framework.PresentationModel
{
    public interface IPresentationManager
    {
        void UpdatePresentations();

        /// <summary>Merges the named resource set into the presentation, then redraws.</summary>
        void UpdatePresentations(string resourceName, bool replace);

        /// <summary>The presentation of the id: the resources "id_Text", "id_Hint" and "id_Image" of the work item.</summary>
        IPresentation GetPresentation(string id, Torderel.Framework.WorkItemModel.WorkItem workItem);
    }
}
