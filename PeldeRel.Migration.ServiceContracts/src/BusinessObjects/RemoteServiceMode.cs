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
        MigrationProcedure = Export, // the export assistant's (084) mode: it checks the export path and reads the export result report

        // 031's work item names these modes too: Remote is its name of the Export mode, the others are states of their own.
        Remote = Export,
        Server = 8,
        Simulation = 9,
        Transfer = 10,
    }
}
