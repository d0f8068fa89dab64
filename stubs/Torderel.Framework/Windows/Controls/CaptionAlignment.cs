// Stand-in for the vendor framework's caption position of an extended text box.
namespace Torderel.Framework.Windows.Controls
{
    public enum CaptionAlignment
    {
        Left,
        Top,
        TopLeft,
        Right,
        Bottom,
    }
}
