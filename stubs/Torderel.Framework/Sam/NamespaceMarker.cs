// Stand-in for the vendor framework's namespace Torderel.Framework.Sam (the tray's company configuration imports it).
namespace Torderel.Framework.Sam
{
    internal static class NamespaceMarker
    {
    }
}
