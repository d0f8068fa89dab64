// Stand-in for the vendor framework's caption alignment of its extended controls.
namespace Torderel.Framework.Windows.Controls
{
    public enum CaptionAlignment
    {
        Left,
        Top,
    }
}
