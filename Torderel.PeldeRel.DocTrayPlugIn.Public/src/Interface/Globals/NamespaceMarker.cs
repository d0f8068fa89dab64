// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Globals, which 002's CompanyMaskPresentation imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Globals
{
    internal static class NamespaceMarker
    {
    }
}
