// Stand-in for the vendor framework's namespace Torderel.Framework.RunModel (the export wizard imports it).
namespace Torderel.Framework.RunModel
{
    internal static class NamespaceMarker
    {
    }
}
