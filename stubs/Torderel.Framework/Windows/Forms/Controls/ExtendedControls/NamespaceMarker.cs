// Stand-in for the vendor framework's namespace Torderel.Framework.Windows.Forms.Controls.ExtendedControls (the export wizard imports it).
namespace Torderel.Framework.Windows.Forms.Controls.ExtendedControls
{
    internal static class NamespaceMarker
    {
    }
}
