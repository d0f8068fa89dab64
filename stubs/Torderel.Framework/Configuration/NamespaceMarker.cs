// Stand-in for the namespace Torderel.Framework.Configuration of the vendor framework: 053's licence manager imports it and uses none of its
// types, so it holds only this marker, which makes the namespace exist.
namespace Torderel.Framework.Configuration
{
    internal static class NamespaceMarker
    {
    }
}
