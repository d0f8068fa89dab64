// Stand-in for the vendor framework's namespace Torderel.Framework.Windows.Presentation.ObjectBuilder (the export wizard imports it).
namespace Torderel.Framework.Windows.Presentation.ObjectBuilder
{
    internal static class NamespaceMarker
    {
    }
}
