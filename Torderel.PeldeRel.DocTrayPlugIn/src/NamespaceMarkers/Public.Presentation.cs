// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Presentation, which 071's association view imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Presentation
{
    internal static class NamespaceMarker
    {
    }
}
