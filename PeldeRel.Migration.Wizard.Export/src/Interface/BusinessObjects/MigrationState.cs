/*
 * Migration run states; None is zero, so an unset field of this type reads None.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
  public enum MigrationState
  {
    None,
    Ready,
    RequirementsCheck,
    StartPlanned,
    Starting,
    Running,
    PauseRequested,
    Paused,
    PausedPlanned,
    Interrupted,
    Error,
    RequirementsError,
    Finished,
    // Names of another version of the wizard for the unset state.
    Undefined = None,
    NotStarted = None,
    // The migration service's names of the same values (its enum holds them as aliases, and its ToString may give any of them), NotReady its state before the requirements are met.
    ReadyToStart = Ready,
    Inspecting = RequirementsCheck,
    Scheduled = StartPlanned,
    Pausing = PauseRequested,
    PausedScheduled = PausedPlanned,
    Aborted = Interrupted,
    RequirementFailed = RequirementsError,
    MigrationFinished = Finished,
    NotReady = None,
    // The engine's own states and the workflow's run states, as the migration service names them.
    Start = Starting,
    Idle = Finished,
    Failed = Error,
    Broken = Interrupted,
    UnexpectedCancel = Interrupted,
    MigrationBreak = Interrupted,
    MigrationStop = Interrupted,
    MigrationPause = Paused,
    Completed = Finished,
    NotAllRequirementsFulfilled = RequirementsError,
    DataProcessing = Running,
    PausedAutomatically = Paused,
    PauseManual = Paused,
    // The engine's run, workflow and scheduler states under the state they are.
    Preparing = Starting, Initialized = Running, InspectionComplete = Running, Prepared = Running, UserCondition = Running, PauseAutomatic = Paused, AbortWhilePaused = Paused, ActionBlocked = PausedPlanned, WaitingForMigrationLock = PausedPlanned
  }
}
