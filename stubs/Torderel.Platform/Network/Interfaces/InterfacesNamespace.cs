// Stand-in for the vendor's network product interfaces (imported by the migration engine).
namespace Torderel.Network.Interfaces
{
    public static class InterfacesNamespace
    {
    }
}
