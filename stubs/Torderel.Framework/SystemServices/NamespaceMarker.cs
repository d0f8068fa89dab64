// Stand-in for the vendor framework's namespace Torderel.Framework.SystemServices (the restore report work item
// imports it).
namespace Torderel.Framework.SystemServices
{
    internal static class NamespaceMarker
    {
    }
}
