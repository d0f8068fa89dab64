// Stand-in for the vendor framework's namespace Torderel.Framework.ExtensionMethods (the wizards import it).
namespace Torderel.Framework.ExtensionMethods
{
    internal static class NamespaceMarker
    {
    }
}
