// Stand-in for the vendor framework's namespace Torderel.Framework.WorkflowModel (the multi-index dialog's tree
// controller imports it; its workflow handler is reached through Controller.AsWorkflowHandler).
namespace Torderel.Framework.WorkflowModel
{
    internal static class NamespaceMarker
    {
    }
}
