// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Process, which 133's PEA manager imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Process
{
    internal static class NamespaceMarker
    {
    }
}
