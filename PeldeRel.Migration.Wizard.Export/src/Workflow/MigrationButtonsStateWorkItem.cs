/*
 * Computes whether each start, continue and pause button is visible and enabled, for both
 * immediate and planned runs. It works from the current migration report, the requirements report
 * and the navigation state. Every property reads MigrationReportWorkItem.Report and
 * RequirementsReportWorkItem.Report again on each call, so bindings see the latest reports and
 * nothing is cached here. Visibility follows the migration and requirements states, while being
 * enabled also needs the application not to be in read-only mode. The immediate and planned
 * continue buttons are split by whether the time configuration tab is enabled, so at most one of
 * them shows at a time.
 */
using System.Linq;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel.WorkItems;
using Torderel.Framework.ServiceModel;
using PeldeRel.Migration.Wizard.Export.Interface;
using PeldeRel.Migration.Wizard.Export.Interface.Extensions;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item for migration buttons state
    /// </summary>
    public class MigrationButtonsStateWorkItem : WorkItemBase
    {
        /// <summary>
        /// Reads through to the report work item on every access, so each getter sees whatever
        /// report that work item holds right now.
        /// </summary>
        private MigrationReport MigrationReport
        {
            get { return MigrationReportWorkItem.Report; }
        }

        private RequirementsReport RequirementsReport
        {
            get { return RequirementsReportWorkItem.Report; }
        }

        /// <summary>
        /// Determines whether the start migration button is visible
        /// </summary>
        public bool IsStartMigrationVisible
        {
            get
            {
                // Shown only before any start and only while the requirements check is still in
                // the Unknown state; it is also hidden whenever the time configuration tab is
                // visible.
                return !NavigationStateWorkItem.IsTimeConfigurationTabVisible &&
                       RequirementsReportWorkItem.Report.State == RequirementsState.Unknown &&
                       !MigrationReport.State.IsStarted();
            }
        }

        /// <summary>
        /// Determines whether the start migration button is enabled
        /// </summary>
        public bool IsStartMigrationEnabled
        {
            get
            {
                // All of these must hold: the run is not started, the confirmation keyed
                // WorkDuringMigrationIsForbidden is checked, every requirement is fulfilled, and
                // the application is writable. Any other combination falls through to false. A
                // missing confirmation entry counts as unchecked, because Any finds nothing.
                if (!MigrationReport.State.IsStarted())
                {
                    if (MigrationReport.Confirmations.Any(
                            c => c.Key == "WorkDuringMigrationIsForbidden" && c.IsChecked) &&
                        RequirementsReportWorkItem.Report.AllRequirementsFulfilled)
                    {
                        return !NavigationStateWorkItem.IsApplicationInReadOnlyMode;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Determines whether the start planned migration button is visible
        /// </summary>
        public bool IsStartPlannedMigrationVisible
        {
            get { return !MigrationReport.State.IsStarted(); }
        }

        /// <summary>
        /// Determines whether the start planned migration button is enabled
        /// </summary>
        public bool IsStartPlannedMigrationEnabled
        {
            // Builds on the immediate start rule and also needs at least one schedule time slot,
            // so an empty TimeSlots list keeps the planned start disabled.
            get { return IsStartMigrationEnabled && !MigrationReportScheduleTimeSlotsAreEmpty(); }
        }

        /// <summary>
        /// Determines whether the continue migration button is visible
        /// </summary>
        public bool IsContinueMigrationVisible
        {
            // Shows when the run is paused or in an error state after the requirements check
            // finished, and only while the time configuration tab is disabled.
            // IsContinuePlannedMigrationVisible covers the enabled case, so the two are never
            // shown together.
            get { return IsMigrationPaused() && !NavigationStateWorkItem.IsTimeConfigurationTabEnabled; }
        }

        /// <summary>
        /// Determines whether the continue migration button is enabled
        /// </summary>
        public bool IsContinueMigrationEnabled
        {
            get
            {
                // A pending pause request blocks continuing. Whether the button shows at all is
                // decided separately by the visibility properties.
                return MigrationReport.State != MigrationState.PauseRequested &&
                       !NavigationStateWorkItem.IsApplicationInReadOnlyMode;
            }
        }

        /// <summary>
        /// Determines whether the continue planned migration button is visible
        /// </summary>
        public bool IsContinuePlannedMigrationVisible
        {
            get { return IsMigrationPaused() && NavigationStateWorkItem.IsTimeConfigurationTabEnabled; }
        }

        /// <summary>
        /// Determines whether the continue planned migration button is enabled
        /// </summary>
        public bool IsContinuePlannedMigrationEnabled
        {
            get { return IsContinueMigrationEnabled; }
        }

        /// <summary>
        /// Determines whether the pause migration button is visible
        /// </summary>
        public bool IsPauseMigrationVisible
        {
            // Visible while running, and also whenever the requirements check has left Unknown. In
            // that second case IsPauseMigrationEnabled is false, so the button shows but cannot be
            // pressed.
            get { return MigrationReport.State.IsRunning() || RequirementsReport.State != RequirementsState.Unknown; }
        }

        /// <summary>
        /// Determines whether the pause migration button is enabled
        /// </summary>
        public bool IsPauseMigrationEnabled
        {
            get { return RequirementsReport.State == RequirementsState.Unknown && !NavigationStateWorkItem.IsApplicationInReadOnlyMode; }
        }

        /// <summary>
        /// Determines whether the pause migration requested button is visible
        /// </summary>
        public bool IsPauseMigrationRequestedVisible
        {
            // Visible only in the PauseRequested state, which is also the state that disables both
            // continue buttons.
            get { return MigrationReportWorkItem.Report.State == MigrationState.PauseRequested; }
        }

        /// <summary>
        /// Determines whether the pause planned migration button is visible
        /// </summary>
        public bool IsPausePlannedMigrationVisible
        {
            // Covers both a planned run waiting to start and a planned run that is paused.
            get { return MigrationReport.State == MigrationState.StartPlanned || MigrationReport.State == MigrationState.PausedPlanned; }
        }

        /// <summary>
        /// Determines whether the pause planned migration button is enabled
        /// </summary>
        public bool IsPausePlannedMigrationEnabled
        {
            get { return RequirementsReport.State == RequirementsState.Unknown && !NavigationStateWorkItem.IsApplicationInReadOnlyMode; }
        }

        private bool IsMigrationPaused()
        {
            // An error state counts like a pause, so the continue buttons also appear after an
            // error. Either state only counts once the requirements report is Finished.
            return (MigrationReport.State == MigrationState.Paused || MigrationReport.State.IsError()) &&
                   RequirementsReportWorkItem.Report.State == RequirementsState.Finished;
        }

        private bool MigrationReportScheduleTimeSlotsAreEmpty()
        {
            // True when the schedule has no time slots at all, which keeps the planned start
            // disabled.
            return !MigrationReportWorkItem.Report.Schedule.TimeSlots.Any();
        }
    }
}
