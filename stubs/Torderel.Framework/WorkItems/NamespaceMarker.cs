// Stand-in for the vendor framework's namespace Torderel.Framework.WorkItems (the wizards import it).
namespace Torderel.Framework.WorkItems
{
    internal static class NamespaceMarker
    {
    }
}
