/*
 * Values passed to IListMicropartWorkItemHandler.PerformActionOnSelectedEntries. None is 0 and the
 * default.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum MigrationAction
    {
        None,
        Migrate,
        ExcludeFromMigration,
        MigrateWithBlackmarker,
        MigrateWithoutRetrieve,
        MigrateOnlyCurrentRevision,
        // The migration service's names of the same values (its enum holds them as aliases, and its ToString may give any of them).
        NotProcessed = None,
        NONE = None,
        Processed = Migrate,
        Excluded = ExcludeFromMigration,
        Exclude = ExcludeFromMigration,
        DocumentWithBlackMarker = MigrateWithBlackmarker,
        ProcessedWithBlackmarker = MigrateWithBlackmarker,
        DocumentWithoutMailRetrieve = MigrateWithoutRetrieve,
        ProcessedButNotExported = MigrateWithoutRetrieve,
        DocumentOnlyCurrentRevision = MigrateOnlyCurrentRevision,
        SUCCESS = Migrate, Leave = None
    }
}
