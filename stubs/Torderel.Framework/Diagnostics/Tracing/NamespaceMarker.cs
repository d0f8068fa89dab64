// Stand-in for the vendor framework's namespace Torderel.Framework.Diagnostics.Tracing (the wizards import it).
namespace Torderel.Framework.Diagnostics.Tracing
{
    internal static class NamespaceMarker
    {
    }
}
