// Stand-in for the new DMS's message ids: the migration service's exception Dox50005 (its id travels to the client in
// the remote-service exception).
namespace PeldeRel.MessageIds.MigrationExceptions
{
    public static class Dox50005
    {
        public const string ExceptionId = "DOX50005";
    }
}
