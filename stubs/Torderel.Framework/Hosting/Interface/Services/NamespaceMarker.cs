// Stand-in for the vendor framework's namespace Torderel.Framework.Hosting.Interface.Services (the classic PEA client imports it).
namespace Torderel.Framework.Hosting.Interface.Services
{
    internal static class NamespaceMarker
    {
    }
}
