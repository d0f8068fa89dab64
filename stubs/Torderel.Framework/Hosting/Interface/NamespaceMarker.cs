// Stand-in for the vendor framework's namespace Torderel.Framework.Hosting.Interface (the export wizard imports it).
namespace Torderel.Framework.Hosting.Interface
{
    internal static class NamespaceMarker
    {
    }
}
