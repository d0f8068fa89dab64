// Stand-in for the vendor framework's grid edit setting of a column, cell or row (whether it can be edited).
namespace Torderel.Framework.Windows.Controls
{
    public enum Activation
    {
        AllowEdit,
        ReadOnly,
        NoEdit,
        Disabled,
    }
}
