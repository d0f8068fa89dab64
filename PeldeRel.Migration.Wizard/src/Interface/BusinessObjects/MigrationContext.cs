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
        None = Undefined,
        // The migration service's names of the same values (its enum holds them as aliases, and its ToString may give any of them).
        Full = MainMigration,
        ErrorDocuments = ErrorMigration,
        Delta = DeltaMigration,
        PartialFull = ErrorMigration, ProductionDelta = DeltaMigration
    }
}
