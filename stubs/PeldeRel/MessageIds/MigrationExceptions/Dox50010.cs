// Stand-in for the new DMS's message ids: the migration service's exception Dox50010 (its id travels to the client in
// the remote-service exception).
namespace PeldeRel.MessageIds.MigrationExceptions
{
    public static class Dox50010
    {
        public const string ExceptionId = "DOX50010";
    }
}
