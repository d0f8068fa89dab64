// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Process.ActionItems, which 133's PEA manager imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Process.ActionItems
{
    internal static class NamespaceMarker
    {
    }
}
