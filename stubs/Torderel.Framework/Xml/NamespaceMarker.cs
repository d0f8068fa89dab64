// Stand-in for the vendor framework's XML helpers namespace (imported by the parts, no type of it used).
namespace Torderel.Framework.Xml
{
    internal static class NamespaceMarker
    {
    }
}
