// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Data.View, which 002's association InitialIndexDataProvider imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.View
{
    internal static class NamespaceMarker
    {
    }
}
