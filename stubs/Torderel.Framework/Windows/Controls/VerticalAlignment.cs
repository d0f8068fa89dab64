// Stand-in for the vendor framework's vertical alignment of a label's text.
namespace Torderel.Framework.Windows.Controls
{
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom,
    }
}
