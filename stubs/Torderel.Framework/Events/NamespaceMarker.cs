// Stand-in for the vendor framework's namespace Torderel.Framework.Events (the wizards import it).
namespace Torderel.Framework.Events
{
    internal static class NamespaceMarker
    {
    }
}
