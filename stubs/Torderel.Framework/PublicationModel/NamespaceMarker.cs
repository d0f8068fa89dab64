// Stand-in for the vendor framework's publication model (event publication scopes); DIBU's work items import the
// namespace and use nothing of it.
namespace Torderel.Framework.PublicationModel
{
    internal static class NamespaceMarker
    {
    }
}
