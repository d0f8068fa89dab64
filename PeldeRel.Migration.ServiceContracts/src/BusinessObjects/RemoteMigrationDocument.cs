/*
 * Base record for one document in the migration: its identifier, its chosen action and whether it
 * is excluded.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteMigrationDocument
    {
        public RemoteDocumentIdentifier Identifier { get; set; }

        public RemoteMigrationAction Action { get; set; }

        public bool IsExcluded { get; set; }
    }
}
