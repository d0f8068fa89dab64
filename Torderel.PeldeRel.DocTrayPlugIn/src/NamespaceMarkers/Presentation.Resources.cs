// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Resources, which 071's association view imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Resources
{
    internal static class NamespaceMarker
    {
    }
}
