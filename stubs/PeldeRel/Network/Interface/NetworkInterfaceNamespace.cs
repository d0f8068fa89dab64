// Stand-in for the new DMS's network interface (namespace the migration imports).
namespace PeldeRel.Network.Interface
{
    public static class NetworkInterfaceNamespace
    {
    }
}
