// Stand-in for the vendor framework's grid-row activation (whether a row can be edited).
namespace Torderel.Framework.Windows.Controls
{
    public enum Activation
    {
        AllowEdit,
        NoEdit,
        Disabled,
    }
}
