// Stand-in for the new DMS's data layer (namespace the migration imports).
namespace PeldeRel.Data
{
    public static class DataNamespace
    {
    }
}
