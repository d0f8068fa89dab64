// Stand-in for the vendor framework's namespace Torderel.Framework.Globalization (the export wizard imports it).
namespace Torderel.Framework.Globalization
{
    internal static class NamespaceMarker
    {
    }
}
