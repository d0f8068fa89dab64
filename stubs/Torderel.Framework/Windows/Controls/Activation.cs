// Stand-in for the vendor framework's grid edit setting of a column or cell.
namespace Torderel.Framework.Windows.Controls
{
    public enum Activation
    {
        AllowEdit,
        ReadOnly,
    }
}
