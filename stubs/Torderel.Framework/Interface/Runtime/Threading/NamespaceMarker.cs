// Stand-in for the vendor framework's namespace Torderel.Framework.Interface.Runtime.Threading (033's filing-structure
// deletion imports it).
namespace Torderel.Framework.Interface.Runtime.Threading
{
    internal static class NamespaceMarker
    {
    }
}
