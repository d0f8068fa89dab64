// Stand-in for the namespace Torderel.Framework.RuntimeModel of the vendor framework: 010's diagnostics views import it and use none of its
// types, so it holds only this marker, which makes the namespace exist.
namespace Torderel.Framework.RuntimeModel
{
    internal static class NamespaceMarker
    {
    }
}
