// Marks the namespace PeldeRel.Dokumentekorb.Public.Interface.Data.Dms, which 117's empty place of finding imports and no part fills.
namespace PeldeRel.Dokumentekorb.Public.Interface.Data.Dms
{
    internal static class NamespaceMarker
    {
    }
}
