// Stand-in for the vendor framework's namespace Torderel.Framework.Windows.Controls.ExtendedControls (the wizards import it).
namespace Torderel.Framework.Windows.Controls.ExtendedControls
{
    internal static class NamespaceMarker
    {
    }
}
