// Stand-in for the new DMS's message ids: the migration service's exception Dox50004 (its id travels to the client in
// the remote-service exception).
namespace PeldeRel.MessageIds.MigrationExceptions
{
    public static class Dox50004
    {
        public const string ExceptionId = "DOX50004";
    }
}
