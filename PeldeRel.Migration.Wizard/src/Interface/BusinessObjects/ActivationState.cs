/*
 * Activation steps, where each of the first three steps has its own error member. Values run from
 * None as 0 to Finished as 11.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum ActivationState
    {
        None,
        CheckRequirements,
        ErrorCheckRequirements,
        DeltaMigration,
        ErrorDeltaMigration,
        CheckMigrationResult,
        ErrorCheckMigrationResult,
        Running,
        Error,
        Manual,
        Ignored,
        Finished,
        Undefined = None,
        // The migration service's names of these states (its enum is of another version).
        NotStarted = None,
        Activating = Running,
        Activated = Finished,
        Success = Finished,
        Failed = Error,
        FinishedWithErrors = Error,
        ActivationAborted = Error,
        Cancelled = Ignored,
        CheckResult = CheckMigrationResult,
        CheckFailed = ErrorCheckMigrationResult,
        RunningMigration = DeltaMigration,
        MigrationFailed = ErrorDeltaMigration,
        ManualActionRequired = Manual,
        CsActive = Manual, MustBeDeactivated = Manual, DeactivationSuccess = Ignored
    }
}
