// Stand-in for the vendor framework's presentation: the text, hint and image shown for a command or item.
namespace Torderel.Framework.PresentationModel
{
    using System.Drawing;

    public interface IPresentation
    {
        string Text { get; }

        string Hint { get; }

        Image Image { get; }
    }
}
