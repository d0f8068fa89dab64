// Stand-in for the vendor framework's border styles of the extended group box.
namespace Torderel.Framework.Windows.Controls
{
    public enum ExtendedGroupBoxBorderStyle
    {
        Default,
        None,
    }
}
