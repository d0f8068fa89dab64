// Stand-in for the namespace of the vendor framework's interface types: the generated Sdd data classes (095) import it and use none of
// its types, so it holds only this marker, which makes the namespace exist.
namespace Torderel.Framework.Interface
{
    internal static class NamespaceMarker
    {
    }
}
