// Stand-in for the new DMS's migration exception message ids (namespace the migration imports).
namespace PeldeRel.MessageIds.MigrationExceptions
{
    public static class MigrationExceptionsNamespace
    {
    }
}
