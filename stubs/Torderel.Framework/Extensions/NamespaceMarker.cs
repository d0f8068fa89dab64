// Stand-in for the vendor framework's namespace Torderel.Framework.Extensions (the wizards import it).
namespace Torderel.Framework.Extensions
{
    internal static class NamespaceMarker
    {
    }
}
