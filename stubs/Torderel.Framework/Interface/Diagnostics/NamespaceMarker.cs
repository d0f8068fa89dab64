// Stand-in for the namespace of the vendor framework's diagnostics interfaces: the Fred index-mask extender (122) imports it and uses
// none of its types, so it holds only this marker, which makes the namespace exist.
namespace Torderel.Framework.Interface.Diagnostics
{
    internal static class NamespaceMarker
    {
    }
}
