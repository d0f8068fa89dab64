// Stand-in for the vendor framework (namespace 031's migration work item imports).
namespace Torderel.Framework.Network
{
    public static class NetworkNamespace
    {
    }
}
