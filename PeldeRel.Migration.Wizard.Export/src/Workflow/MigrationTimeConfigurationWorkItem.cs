/*
 * Keeps the user's time-slot edits for the migration schedule view and decides whether they are
 * saved at once or held for confirmation. The view's migration report entry is filled at build-up
 * and refreshed on each report change, except while edits are pending, so incoming reports do not
 * overwrite what the user is editing. SaveChangedTimeSlots(list) stores the slots and marks them
 * untreated. If the migration has already left Undefined or Ready, it only enables the confirm
 * buttons and raises MigrationTimeConfigurationChanged. Otherwise it calls the parameterless
 * overload, which executes the SaveSchedule action and clears both flags, while
 * DiscardTimeConfigurationChanges clears the flags and restores the current report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Interface.Extensions;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Properties;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.RunModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Represents ps-smartpart MigrationTimeConfigurationWorkItem
    /// </summary>
    public class MigrationTimeConfigurationWorkItem : SmartPartWorkItemBase, IMigrationTimeConfigurationWorkItemHandler
    {
        /// <summary>
        /// gets true if the migration time configuration change buttons are enabled
        /// </summary>
        public bool IsTimeConfigurationChangeButtonsEnabled { get; set; }

        /// <summary>
        /// gets true if the migration time configuration have untreated changes
        /// </summary>
        public bool TimeConfigurationChangesAreUntreated { get; set; }

        /// <summary>
        /// List of changed time slots that are refreshed by TimeSchedule edit action
        /// </summary>
        private IList<Interface.BusinessObjects.ScheduleTimeSlot> ScheduleChangedTimeSlots { get; set; }

        /// <summary>
        /// gets the key of the SmartPart.
        /// </summary>
        protected override string SmartPartKey
        {
            get { return "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView"; }
        }

        /// <summary>
        /// Performs actions that need to be done when the migration report has been changed.
        /// </summary>
        /// <param name="migrationReport">The new migration report.</param>
        protected override void OnMigrationReportChanged(Interface.BusinessObjects.MigrationReport migrationReport)
        {
            // Do not update MigrationReport if there are pending changes of the time slots
            if (TimeConfigurationChangesAreUntreated == false)
            {
                // While edits are pending, the view keeps the report it showed when editing began.
                // The newer report is dropped, not queued; DiscardTimeConfigurationChanges later
                // reloads whatever MigrationReportWorkItem holds then.
                State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationTimeConfigurationView.MigrationReport"] = migrationReport;
            }
        }

        /// <summary>
        /// is called when the class and sub items have been built up
        /// </summary>
        /// <param name="id">The id of the work item.</param>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // The state is seeded with the current report right after subscribing, so the view has
            // data before the first change notification arrives.
            SubscribeToReportChanges<Interface.BusinessObjects.MigrationReport>(MigrationReportWorkItem);

            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationTimeConfigurationView.MigrationReport"] = MigrationReportWorkItem.Report;
        }

        /// <summary>
        /// Event that is triggered when MigrationTimeConfigurationChanged.
        /// </summary>
        public event EventHandler<EventArgs> MigrationTimeConfigurationChanged;

        /// <summary>
        /// Fires the migration time configuration changed.
        /// </summary>
        private void FireMigrationTimeConfigurationChanged()
        {
            MigrationTimeConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Saves the changed time slots.
        /// </summary>
        /// <param name="scheduleTimeSlots">The IList of changed time slots.</param>
        public void SaveChangedTimeSlots(IList<Interface.BusinessObjects.ScheduleTimeSlot> scheduleTimeSlots)
        {
            // A null list is rejected, but an empty list is accepted and stored like any other.
            Guard.ArgumentNotNull(scheduleTimeSlots, nameof(scheduleTimeSlots));

            ScheduleChangedTimeSlots = scheduleTimeSlots;
            TimeConfigurationChangesAreUntreated = true;

            // If the migration is already under way the changes need to be confirmed
            if (MigrationReportWorkItem.Report.State != Interface.BusinessObjects.MigrationState.Undefined &&
                MigrationReportWorkItem.Report.State != Interface.BusinessObjects.MigrationState.Ready)
            {
                // Example: with Report.State StartPlanned, nothing is saved yet. The buttons are
                // enabled and the slots wait in ScheduleChangedTimeSlots until the parameterless
                // SaveChangedTimeSlots or DiscardTimeConfigurationChanges is called.
                IsTimeConfigurationChangeButtonsEnabled = true;

                // Raised so the view can re-read IsTimeConfigurationChangeButtonsEnabled and show
                // the confirm and discard buttons.
                FireMigrationTimeConfigurationChanged();
            }
            else
            {
                // Example: with Report.State Ready, the edits are saved at once, and the overload
                // resets the untreated flag that was set just above.
                SaveChangedTimeSlots();
            }
        }

        /// <summary>
        /// Saves the last changed time slots.
        /// </summary>
        public void SaveChangedTimeSlots()
        {
            // Sends the list last stored by SaveChangedTimeSlots(list). The flags are reset only
            // after ExecuteAction returns, so if it throws they stay set and the edits remain
            // pending.
            ExecuteAction("SaveSchedule", ScheduleChangedTimeSlots);

            IsTimeConfigurationChangeButtonsEnabled = false;
            TimeConfigurationChangesAreUntreated = false;

            FireMigrationTimeConfigurationChanged();
        }

        /// <summary>
        /// Returns true if there are no changed time slots available
        /// </summary>
        /// <returns></returns>
        public bool CurrentTimeConfigurationChangedTimeSlotsAreEmpty()
        {
            // Looks at the list stored by the last SaveChangedTimeSlots(list) call; a stored empty
            // list gives true.
            return !ScheduleChangedTimeSlots.Any();
        }

        /// <summary>
        /// Discards the currently displayed changed time slots.
        /// </summary>
        public void DiscardTimeConfigurationChanges()
        {
            IsTimeConfigurationChangeButtonsEnabled = false;
            TimeConfigurationChangesAreUntreated = false;

            // Reloading the current report puts the view back to the saved schedule, since
            // OnMigrationReportChanged skipped updates while the changes were pending.
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationTimeConfigurationView.MigrationReport"] = MigrationReportWorkItem.Report;

            FireMigrationTimeConfigurationChanged();
        }
    }
}
