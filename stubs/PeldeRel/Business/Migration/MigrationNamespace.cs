// Stand-in for the new DMS's migration business layer (namespace the migration imports).
namespace PeldeRel.Business.Migration
{
    public static class MigrationNamespace
    {
    }
}
