// Stand-in for the vendor framework's namespace Torderel.Framework.Windows.Presentation (the export wizard imports it).
namespace Torderel.Framework.Windows.Presentation
{
    internal static class NamespaceMarker
    {
    }
}
