// Stand-in for the vendor framework's data structures (namespace the migration imports).
namespace Torderel.Framework.DataStructures
{
    public static class DataStructuresNamespace
    {
    }
}
