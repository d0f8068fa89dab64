// Stand-in for the vendor framework's namespace Torderel.Framework.Windows.Controls.ComplexControls (071's company view imports it).
namespace Torderel.Framework.Windows.Controls.ComplexControls
{
    internal static class NamespaceMarker
    {
    }
}
