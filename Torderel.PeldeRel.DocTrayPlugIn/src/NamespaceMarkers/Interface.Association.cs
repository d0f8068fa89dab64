// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Association, which 071's association view imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Association
{
    internal static class NamespaceMarker
    {
    }
}
