// Stand-in for the namespace of the vendor framework's work-item services: 070's exception handler imports it and uses
// none of its types, so it holds only this marker, which makes the namespace exist.
namespace Torderel.Framework.WorkItemModel.Services
{
    internal static class NamespaceMarker
    {
    }
}
