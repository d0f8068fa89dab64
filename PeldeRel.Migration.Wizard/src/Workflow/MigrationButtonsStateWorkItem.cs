/*
 * Derives whether each migration action button (start, scheduled start, continue, pause and their
 * planned variants) is visible and enabled, from the migration report state, the requirements
 * report and the navigation flags. Every property reads the reports afresh, so each read reflects
 * the current state, and read-only mode disables every action that can be enabled here.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Extensions;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using System.Linq;


namespace PeldeRel.Migration.Wizard.Workflow
{
    public class MigrationButtonsStateWorkItem : WorkItemBase
    {
        private MigrationReport MigrationReport => MigrationReportWorkItem.Report;

        private RequirementsReport RequirementsReport => RequirementsReportWorkItem.Report;

        public bool IsStartMigrationVisible => !NavigationStateWorkItem.IsTimeConfigurationTabVisible && RequirementsReportWorkItem.Report.State == RequirementsState.Waiting && !MigrationReport.State.IsStarted();

        /// <summary>
        /// All four conditions must hold: migration not started, the WorkDuringMigrationIsForbidden
        /// confirmation checked, all requirements fulfilled, and not read-only; with everything met
        /// but that confirmation unchecked, the result is false.
        /// </summary>
        public bool IsStartMigrationEnabled
        {
            get
            {
                if (MigrationReport.State.IsStarted() == false && MigrationReport.Confirmations.Any(c => c.Key == "WorkDuringMigrationIsForbidden" && c.IsChecked) && RequirementsReportWorkItem.Report.AllRequirementsFulfilled)
                {
                    return NavigationStateWorkItem.IsApplicationInReadOnlyMode == false;
                }

                return false;
            }
        }

        public bool IsStartPlannedMigrationVisible => MigrationReport.State.IsStarted() == false;

        /// <summary>
        /// A scheduled start also needs at least one time slot; with zero slots it stays disabled
        /// even when an immediate start is allowed.
        /// </summary>
        public bool IsStartPlannedMigrationEnabled => IsStartMigrationEnabled && MigrationReportScheduleTimeSlotsAreEmpty() == false;

        /// <summary>
        /// Continue and planned continue split on whether the time configuration tab is enabled, so
        /// at most one of them is visible.
        /// </summary>
        public bool IsContinueMigrationVisible => IsMigrationPaused() && NavigationStateWorkItem.IsTimeConfigurationTabEnabled == false;

        public bool IsContinueMigrationEnabled => MigrationReport.State != MigrationState.PauseRequested && NavigationStateWorkItem.IsApplicationInReadOnlyMode == false;

        public bool IsContinuePlannedMigrationVisible => IsMigrationPaused() && NavigationStateWorkItem.IsTimeConfigurationTabEnabled;

        public bool IsContinuePlannedMigrationEnabled => IsContinueMigrationEnabled;

        public bool IsPauseMigrationVisible => MigrationReport.State.IsRunning() || RequirementsReport.State != RequirementsState.Waiting;

        public bool IsPauseMigrationEnabled => RequirementsReport.State == RequirementsState.Waiting && (NavigationStateWorkItem.IsApplicationInReadOnlyMode == false);

        public bool IsPauseMigrationRequestedVisible => MigrationReportWorkItem.Report.State == MigrationState.PauseRequested;

        public bool IsPausePlannedMigrationVisible => MigrationReport.State == MigrationState.StartPlanned || MigrationReport.State == MigrationState.PausedPlanned;

        public bool IsPausePlannedMigrationEnabled => RequirementsReport.State == RequirementsState.Waiting && (NavigationStateWorkItem.IsApplicationInReadOnlyMode == false);

        /// <summary>
        /// Error states count as paused here, so an errored migration offers continue once
        /// requirements are Finished.
        /// </summary>
        private bool IsMigrationPaused()
        {
            return (MigrationReport.State == MigrationState.Paused || MigrationReport.State.IsError()) 
                && RequirementsReportWorkItem.Report.State == RequirementsState.Finished;
        }

        private bool MigrationReportScheduleTimeSlotsAreEmpty()
        {
            return !MigrationReportWorkItem.Report.Schedule.TimeSlots.Any();
        }
    }
}
