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
        DeltaMigration
    }
}
