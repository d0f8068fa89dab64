/*
 * Holds the schedule time slots that a user edits in the migration time view and decides whether
 * they go to the server at once or wait for confirmation. SaveChangedTimeSlots(list) stores the
 * list and marks the changes as untreated. If the migration report's state is Undefined or Ready,
 * it saves right away. Otherwise it enables the change buttons and raises
 * MigrationTimeConfigurationChanged, and the pending state ends only through the parameterless
 * SaveChangedTimeSlots or DiscardTimeConfigurationChanges. While changes are pending, report
 * updates are not copied into the view state, so the user's edits stay visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
    public class MigrationTimeConfigurationWorkItem : SmartPartWorkItemBase, IMigrationTimeConfigurationWorkItemHandler
    {
        /// <inheritdoc/>
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView";

        /// <inheritdoc/>
        public bool IsTimeConfigurationChangeButtonsEnabled { get; set; }

        /// <summary>
        /// Set while edited slots are held but neither saved nor discarded.
        /// OnMigrationReportChanged checks it to leave the view's report entry untouched.
        /// </summary>
        public bool TimeConfigurationChangesAreUntreated { get; set; }
        /// <summary>
        /// The last list passed to SaveChangedTimeSlots(list). It is null until that call, and the
        /// parameterless overload sends whatever it holds.
        /// </summary>
        private IList<ScheduleTimeSlot> ScheduleChangedTimeSlots { get; set; }

        /// <inheritdoc/>
        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            // only overwrite report value if there are no unsaved changes to keep unsaved changes
            if(TimeConfigurationChangesAreUntreated == false)
            {
                this.State[StateKeys.MigrationTimeConfigurationView.MigrationReport] = migrationReport;
            }
        }

        /// <inheritdoc/>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            SubscribeToReportChanges(this.MigrationReportWorkItem);

            // Seeds the view state with the current report, so the view has data before the first
            // change notification arrives.
            this.State[StateKeys.MigrationTimeConfigurationView.MigrationReport] = this.MigrationReportWorkItem.Report;
        }

        /// <summary>
        /// Signals that the migration configuration has changed
        /// </summary>
        public event EventHandler<EventArgs> MigrationTimeConfigurationChanged;

        /// <summary>
        /// Fires (raises) the <see cref="MigrationTimeConfigurationChanged"/> event.
        /// </summary>
        private void FireMigrationTimeConfigurationChanged()
        {
            this.MigrationTimeConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        public void SaveChangedTimeSlots(IList<ScheduleTimeSlot> scheduleTimeSlots)
        {
            Guard.ArgumentNotNull(scheduleTimeSlots, nameof(scheduleTimeSlots));

            // save time slots temporarily
            this.ScheduleChangedTimeSlots = scheduleTimeSlots;
            this.TimeConfigurationChangesAreUntreated = true;

            // check if currently safe changes are possible
            if(this.MigrationReportWorkItem.Report.State == MigrationState.Undefined ||
                this.MigrationReportWorkItem.Report.State == MigrationState.Ready)
            {
                // call action
                this.SaveChangedTimeSlots();
            }
            else
            {
                // request user confirmation
                this.IsTimeConfigurationChangeButtonsEnabled = true;
                // Example: in state Running the slots are only kept. They stay pending until the
                // parameterless overload or DiscardTimeConfigurationChanges is called.
                this.FireMigrationTimeConfigurationChanged();
            }
        }

        /// <inheritdoc/>
        public void SaveChangedTimeSlots()
        {
            // call action
            this.ExecuteAction("SaveSchedule", this.ScheduleChangedTimeSlots);

            // update client
            this.IsTimeConfigurationChangeButtonsEnabled = false;
            // Clearing the flag lets the next report update reach the view state again.
            this.TimeConfigurationChangesAreUntreated = false;
            this.FireMigrationTimeConfigurationChanged();
        }

        /// <inheritdoc/>
        public bool CurrentTimeConfigurationChangedTimeSlotsAreEmpty()
        {
            return !this.ScheduleChangedTimeSlots.Any();
        }

        /// <inheritdoc/>
        public void DiscardTimeConfigurationChanges()
        {
            this.IsTimeConfigurationChangeButtonsEnabled = false;
            this.TimeConfigurationChangesAreUntreated = false;
            // Puts the latest report back into the view state, replacing the entry that was held
            // back while edits were pending.
            this.State[StateKeys.MigrationTimeConfigurationView.MigrationReport] = this.MigrationReportWorkItem.Report;
            this.FireMigrationTimeConfigurationChanged();
        }
    }
}
