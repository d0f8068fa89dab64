// Stand-in for the vendor framework's grid: how a column edits and shows its values.
namespace Torderel.Framework.Windows.Controls
{
    public enum GridColumnStyle
    {
        Default,
        Date,
        NumericExtendedP,
    }
}
