/*
 * Lists the categories that post-migration statistics are grouped into.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public enum PostMigrationCategory
    {
        DocumentAclEntries,
        DocumentsWithShortenNotes,
        DocumentsWithShortenBemerkung,
        FristDocumentsDms,
        DmsClassicQueryCollection,
    }
}
