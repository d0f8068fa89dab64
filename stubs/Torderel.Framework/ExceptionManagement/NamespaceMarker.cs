// Stand-in for the namespace of the vendor framework's exception management: the Fred tray extender (122) imports it and uses none of
// its types, so it holds only this marker, which makes the namespace exist.
namespace Torderel.Framework.ExceptionManagement
{
    internal static class NamespaceMarker
    {
    }
}
