// Stand-in for the vendor framework's namespace Torderel.Framework.ErrorModel.Implementation (033's Office-integration
// work items import it).
namespace Torderel.Framework.ErrorModel.Implementation
{
    internal static class NamespaceMarker
    {
    }
}
