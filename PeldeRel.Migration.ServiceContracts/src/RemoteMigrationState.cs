namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// Die Zustände der Migration.
    /// </summary>
    public enum RemoteMigrationState
    {
        /// <summary>
        /// No contact with server
        /// </summary>
        None,

        /// <summary>
        /// The migration is ready to be executed.
        /// </summary>
        Ready,

        /// <summary>
        /// Pruefung der Anforderungen.
        /// </summary>
        RequirementsCheck,

        /// <summary>
        /// Start der Migration ist geplant.
        /// </summary>
        StartPlanned,

        /// <summary>
        /// Migration wird gestartet.
        /// </summary>
        Starting,

        /// <summary>
        /// Migration wurde gestartet.
        /// </summary>
        Running,

        /// <summary>
        /// Migration wird angehalten.
        /// </summary>
        PauseRequested,

        /// <summary>
        /// Migration angehalten.
        /// </summary>
        Paused,

        /// <summary>
        /// Fortsetzung der Migration ist geplant.
        /// </summary>
        PausedPlanned,

        /// <summary>
        /// Migration wurde unterbrochen.
        /// </summary>
        Interrupted,

        /// <summary>
        /// Migration ist fehlgeschlagen.
        /// </summary>
        Error,

        /// <summary>
        /// Migration ist fehlgeschlagen; Anforderungen nicht erfüllt.
        /// </summary>
        RequirementsError,

        /// <summary>
        /// Migration wurde abgeschlossen.
        /// </summary>
        Finished,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        ReadyToStart = Ready,
        Inspecting = RequirementsCheck,
        Scheduled = StartPlanned,
        Pausing = PauseRequested,
        PausedScheduled = PausedPlanned,
        Aborted = Interrupted,
        RequirementFailed = RequirementsError,
        MigrationFinished = Finished,
        NotStarted = None,
        AbortWhilePaused = Finished + 1,
        ActionBlocked,
        Completed,
        DataProcessing,
        Initialized,
        InspectionComplete,
        NotAllRequirementsFulfilled,
        NotReady,
        PauseAutomatic,
        PauseManual,
        PausedAutomatically,
        Preparing,
        Prepared,
        UserCondition,
        WaitingForMigrationLock,

        // The workflow's (031) run states under the remote state they are.
        Start = Starting,
        Idle = Finished, // the end of a run (031 ends its runs as Idle)
        Failed = Error,
        Broken = Interrupted,
        UnexpectedCancel = Interrupted,
        MigrationBreak = Interrupted,
        MigrationStop = Interrupted,
        MigrationPause = Paused,
    }
}
