// Stand-in for the vendor framework's namespace Torderel.Framework.Services (the wizards import it).
namespace Torderel.Framework.Services
{
    internal static class NamespaceMarker
    {
    }
}
