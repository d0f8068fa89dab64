/*
 * Groups MigrationState values into the status questions the wizard asks, each answered by direct
 * comparison.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Extensions
{
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

    public static class MigrationStateExtensions
    {
        public static bool IsStarted(this MigrationState migrationState)
        {
            // Every state other than NotStarted and Ready counts as started, so StartPlanned,
            // Paused, Finished and the error states all return true.
            return migrationState != MigrationState.NotStarted && migrationState != MigrationState.Ready;
        }

        public static bool IsRunning(this MigrationState migrationState)
        {
            return migrationState == MigrationState.Running;
        }

        public static bool IsError(this MigrationState migrationState)
        {
            // Interrupted and RequirementsError count as errors alongside Error.
            return migrationState == MigrationState.Error || migrationState == MigrationState.Interrupted || migrationState == MigrationState.RequirementsError;
        }

        public static bool IsFinished(this MigrationState migrationState)
        {
            return migrationState == MigrationState.Finished;
        }

        public static bool IsPausedOrPauseRequested(this MigrationState migrationState)
        {
            // Includes PauseRequested, so a pause that has not yet been reached already returns
            // true.
            return migrationState == MigrationState.Paused || migrationState == MigrationState.PauseRequested;
        }

        public static bool IsStartingOrPlannedToStart(this MigrationState migrationState)
        {
            return migrationState == MigrationState.Starting || migrationState == MigrationState.StartPlanned;
        }
    }
}
