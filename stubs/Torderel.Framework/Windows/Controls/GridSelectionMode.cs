// Stand-in for the vendor framework's grid selection mode: one row or several.
namespace Torderel.Framework.Windows.Controls
{
    public enum GridSelectionMode
    {
        Row,
        MultiRow,
    }
}
