// Stand-in for the namespace of the Sdd business core's utilities: the generated PFB browse classes (115) import it and use none of
// its types, so it holds only this marker, which makes the namespace exist.
namespace Torderel.Sdd.BusinessCore.Interfaces.Utils
{
    internal static class NamespaceMarker
    {
    }
}
