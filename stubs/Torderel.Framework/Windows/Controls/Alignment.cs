// Stand-in for the vendor framework's horizontal alignment of grid cells and captions.
namespace Torderel.Framework.Windows.Controls
{
    public enum Alignment
    {
        Default,
        Left,
        Middle,
        Right,
    }
}
