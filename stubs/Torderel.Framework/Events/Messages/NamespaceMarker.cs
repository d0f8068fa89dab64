// Stand-in for the vendor framework's namespace Torderel.Framework.Events.Messages (the wizards import it).
namespace Torderel.Framework.Events.Messages
{
    internal static class NamespaceMarker
    {
    }
}
