// Stand-in for the vendor framework's namespace Torderel.Framework.MicroKernel.Interfaces (the export wizard imports it).
namespace Torderel.Framework.MicroKernel.Interfaces
{
    internal static class NamespaceMarker
    {
    }
}
