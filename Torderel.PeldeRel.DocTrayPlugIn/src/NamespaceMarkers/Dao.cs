// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Dao, which 071's association view imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Dao
{
    internal static class NamespaceMarker
    {
    }
}
