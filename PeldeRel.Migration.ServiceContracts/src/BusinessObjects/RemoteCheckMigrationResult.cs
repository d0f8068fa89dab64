namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// results of check migration results
    /// </summary>
    public enum RemoteCheckMigrationResult
    {
        /// <summary>
        /// Successful
        /// </summary>
        Success,

        /// <summary>
        /// More documents in DMS than migrated
        /// </summary>
        TooManyDocumentsInDms,

        /// <summary>
        /// Not all documents of Classic in DMS
        /// </summary>
        MissingDocumentsInDms,

        // The migration check (120) names these results so (the same results).
        Successful = Success,
        WarningDmsBigger = TooManyDocumentsInDms,
    }
}
