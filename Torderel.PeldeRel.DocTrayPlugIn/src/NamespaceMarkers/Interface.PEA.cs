// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.PEA, which 133's PEA manager imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.PEA
{
    internal static class NamespaceMarker
    {
    }
}
