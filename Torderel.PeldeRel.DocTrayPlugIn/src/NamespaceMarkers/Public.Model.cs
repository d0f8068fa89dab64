// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Model, which 071's association view imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Model
{
    internal static class NamespaceMarker
    {
    }
}
