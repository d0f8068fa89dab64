/*
 * Distinguishes the main migration from an error migration and a delta migration.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum MigrationContext
    {
        MainMigration,
        ErrorMigration,
        DeltaMigration,
        Undefined,
        Default = MainMigration,
        MigrationWithDataTransfer,
        None = Undefined
    }
}
