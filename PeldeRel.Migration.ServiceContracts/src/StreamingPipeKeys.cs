namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// Schlüssel für gestreamte Nachrichten.
    /// </summary>
    public static class StreamingPipeKeys
    {
        /// <summary>
        /// Kennung für den Migrationsfehlerbericht.
        /// </summary>
        public const string MigrationErrorReport = "MigrationErrorReportPipe";
    }
}
