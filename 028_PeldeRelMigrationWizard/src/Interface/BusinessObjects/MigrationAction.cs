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
    }
}
