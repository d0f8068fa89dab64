namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// Represents the context of migration service call.
    /// </summary>
    public enum RemoteMigrationContext
    {
        /// <summary>
        /// Default context.
        /// </summary>
        MainMigration,
        /// <summary>
        /// Migration of failed items
        /// </summary>
        ErrorMigration,
        /// <summary>
        /// Delta migration
        /// </summary>
        DeltaMigration,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        Full = MainMigration,
        ErrorDocuments = ErrorMigration,
        Delta = DeltaMigration,
        PartialFull,
        ProductionDelta,
    }
}
