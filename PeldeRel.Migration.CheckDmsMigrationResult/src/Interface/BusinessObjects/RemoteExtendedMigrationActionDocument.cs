/*
 * One document action read from the stored XML, with IsExcluded marking the entries that get
 * listed.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects
{
    public class RemoteExtendedMigrationActionDocument
    {
        public DocumentIdentifier Identifier { get; set; }
        public bool IsExcluded { get; set; }
    }
}
