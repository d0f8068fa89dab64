// Stand-in for the vendor framework's grid alignment of a column's values.
namespace Torderel.Framework.Windows.Controls
{
    public enum Alignment
    {
        Default,
        Left,
        Center,
        Right,
    }
}
