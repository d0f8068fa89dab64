// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Common, which 002's CompanyMaskPresentation imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Common
{
    internal static class NamespaceMarker
    {
    }
}
