// Stand-in for the vendor framework's presentation of a collection item: the text it shows and whether it is visible.
namespace Torderel.Framework.PresentationModel
{
    public interface IPresentation
    {
        string Text { get; set; }

        bool Visible { get; set; }
    }
}
