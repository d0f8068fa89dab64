// Stand-in for the vendor framework's namespace Torderel.Framework.Windows.Forms.Controls (the export wizard imports it).
namespace Torderel.Framework.Windows.Forms.Controls
{
    internal static class NamespaceMarker
    {
    }
}
