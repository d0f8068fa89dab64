// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.PEA.Processing, which 133's PEA manager imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.PEA.Processing
{
    internal static class NamespaceMarker
    {
    }
}
