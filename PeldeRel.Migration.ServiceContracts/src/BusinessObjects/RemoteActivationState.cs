namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// activation state
    /// </summary>
    public enum RemoteActivationState
    {
        /// <summary>
        /// None state
        /// </summary>
        None,

        /// <summary>
        /// Check requirements state
        /// </summary>
        CheckRequirements,

        /// <summary>
        /// error state while checking requirements
        /// </summary>
        ErrorCheckRequirements,

        /// <summary>
        /// Delta migration state
        /// </summary>
        DeltaMigration,

        /// <summary>
        /// error state while processing delta migration
        /// </summary>
        ErrorDeltaMigration,

        /// <summary>
        /// Check Migration result
        /// </summary>
        CheckMigrationResult,

        /// <summary>
        /// error state while processing check migration
        /// </summary>
        ErrorCheckMigrationResult,

        /// <summary>
        /// Running state
        /// </summary>
        Running,

        /// <summary>
        /// error state
        /// </summary>
        Error,

        /// <summary>
        /// Manual state
        /// </summary>
        Manual,

        /// <summary>
        /// Ignored state
        /// </summary>
        Ignored,

        /// <summary>
        /// Finished state
        /// </summary>
        Finished,

        // Values the service (055), the activation service (092) and the wizards use as well.
        Activated,
        Activating,
        ActivationAborted,
        Cancelled,
        CheckFailed,
        CheckResult,
        CsActive,
        DeactivationSuccess,
        Failed,
        FinishedWithErrors,
        Maintenance,
        ManualActionRequired,
        MigrationFailed,
        MustBeDeactivated,
        NotStarted,
        RunningMigration,
        Success
    }
}
