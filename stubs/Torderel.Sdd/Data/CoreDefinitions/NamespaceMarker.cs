// Stand-in for the namespace of the Sdd data layer's core definitions: the generated Sdd data classes (095) import it and use none of
// its types, so it holds only this marker, which makes the namespace exist.
namespace Torderel.Sdd.Data.CoreDefinitions
{
    internal static class NamespaceMarker
    {
    }
}
