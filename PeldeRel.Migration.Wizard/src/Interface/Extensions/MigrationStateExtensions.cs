/*
 * Answers the wizard's questions about a migration's progress. Each method compares against fixed
 * MigrationState members, so a state that is not listed fails every check except IsStarted.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Interface.Extensions
{
    public static class MigrationStateExtensions
    {
        /// <summary>
        /// Everything except None and Ready counts as started, so error, paused and finished states
        /// all return true.
        /// </summary>
        public static bool IsStarted(this MigrationState migrationState)
        {
            return migrationState != MigrationState.None && migrationState != MigrationState.Ready;
        }

        public static bool IsRunning(this MigrationState migrationState)
        {
            return migrationState == MigrationState.Running;
        }

        /// <summary>
        /// Interrupted and RequirementsError count as errors alongside Error.
        /// </summary>
        public static bool IsError(this MigrationState migrationState)
        {
            return migrationState == MigrationState.Error ||
                   migrationState == MigrationState.Interrupted ||
                   migrationState == MigrationState.RequirementsError;
        }

        public static bool IsFinished(this MigrationState migrationState)
        {
            return migrationState == MigrationState.Finished;
        }

        public static bool IsPausedOrPauseRequested(this MigrationState migrationState)
        {
            return migrationState == MigrationState.PauseRequested ||
                   migrationState == MigrationState.Paused;
        }

        public static bool IsStartingOrPlannedToStart(this MigrationState migrationState)
        {
            return migrationState == MigrationState.Starting ||
                    migrationState == MigrationState.StartPlanned;
        }
    }
}
