// Stands in for the framework namespace Torderel.Framework.WorkItemModel.ManagedExecution, which 002's IndexMaskPresentation imports and uses nothing of.
namespace Torderel.Framework.WorkItemModel.ManagedExecution
{
    internal static class NamespaceMarker
    {
    }
}
