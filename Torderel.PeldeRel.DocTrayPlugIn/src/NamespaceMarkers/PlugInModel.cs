// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.PlugInModel, which 117's data classes import and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.PlugInModel
{
    internal static class NamespaceMarker
    {
    }
}
