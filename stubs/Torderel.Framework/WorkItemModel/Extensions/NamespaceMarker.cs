// Stand-in for the framework's work item extensions namespace (074 imports it).
namespace Torderel.Framework.WorkItemModel.Extensions
{
    internal static class NamespaceMarker
    {
    }
}
