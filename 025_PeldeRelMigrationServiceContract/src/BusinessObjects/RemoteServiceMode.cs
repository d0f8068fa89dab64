namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// The migration context.
    /// </summary>
    public enum RemoteServiceMode
    {
        /// <summary>
        /// Migration context.
        /// </summary>
        Migration = 0,

        /// <summary>
        ///  Export context.
        /// </summary>
        Export = 1,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        PreMigration = 2,
        Ela = 3,
        ServiceClientExport = 4,
        StandaloneServer = 5,
        BusinessOnline = 6,
        MigrationProcedure = Migration,

        // 031's work item names these modes too; joined here as states of their own.
        Remote = 7,
        Server = 8,
        Simulation = 9,
        Transfer = 10,
    }
}
