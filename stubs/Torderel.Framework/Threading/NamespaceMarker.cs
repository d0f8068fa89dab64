// Stand-in for the vendor framework's namespace Torderel.Framework.Threading (099's DFL host imports it and uses none
// of its types).
namespace Torderel.Framework.Threading
{
    internal static class NamespaceMarker
    {
    }
}
