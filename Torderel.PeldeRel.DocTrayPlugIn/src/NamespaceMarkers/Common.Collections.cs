// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Common.Collections, which 002's CompanyMaskPresentation imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Common.Collections
{
    internal static class NamespaceMarker
    {
    }
}
