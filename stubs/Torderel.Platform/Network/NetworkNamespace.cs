// Stand-in for the vendor's network product (imported by the migration engine).
namespace Torderel.Network
{
    public static class NetworkNamespace
    {
    }
}
