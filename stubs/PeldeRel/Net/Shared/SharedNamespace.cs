// Stand-in for the new DMS's shared network types (namespace the migration imports).
namespace PeldeRel.Net.Shared
{
    public static class SharedNamespace
    {
    }
}
