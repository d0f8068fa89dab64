namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// migration actions
    /// </summary>
    public enum RemoteMigrationAction
    {
        /// <summary>
        /// The document was not included in the last migration run
        /// </summary>
        None,

        /// <summary>
        /// The document was selected to be migrated during the next run
        /// </summary>
        Migrate,

        /// <summary>
        /// The document was excluded from migration during the next run
        /// </summary>
        ExcludeFromMigration,

        /// <summary>
        /// Rewrite dates after reading document from CaFi database 
        /// </summary>
        MigrateWithBlackmarker,

        /// <summary>
        /// Do not retrieve missing mails
        /// </summary>
        MigrateWithoutRetrieve,

        /// <summary>
        /// Only migrate current revision
        /// </summary>
        MigrateOnlyCurrentRevision,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        NONE = None,
        Exclude = ExcludeFromMigration,
        DocumentWithBlackMarker = MigrateWithBlackmarker,
        DocumentWithoutMailRetrieve = MigrateWithoutRetrieve,
        DocumentOnlyCurrentRevision = MigrateOnlyCurrentRevision,
        SUCCESS = MigrateOnlyCurrentRevision + 1,
        Leave,

        // The status export (072) names these states so (the same states).
        Processed = Migrate,
        NotProcessed = None,
        Excluded = ExcludeFromMigration,
        ProcessedWithBlackmarker = MigrateWithBlackmarker,
        ProcessedButNotExported = MigrateWithoutRetrieve,
    }
}
