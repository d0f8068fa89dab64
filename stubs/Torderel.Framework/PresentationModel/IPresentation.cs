// Stand-in for the vendor framework's presentation: the text, hint and image shown for a command or item, and whether
// a collection item is visible.
namespace Torderel.Framework.PresentationModel
{
    using System.Drawing;

    public interface IPresentation
    {
        string Text { get; set; }

        string Hint { get; }

        Image Image { get; }

        bool Visible { get; set; }
    }
}
