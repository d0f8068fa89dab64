/*
 * Connects the migration time page to the wizard. It feeds the shared MigrationReport state into
 * its view model. When the user edits the time table, it converts the entries into schedule slots
 * and hands them to the work item for saving.
 */
using System.Collections.Generic;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TimeConfiguration;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfiguration
{
    public class MigrationTimeConfigurationController : Controller
    {
        private MigrationTimeConfigurationViewModel _viewModel;

        /// <summary>
        /// Yields null when the current WorkItem does not implement the handler interface.
        /// </summary>
        private IMigrationTimeConfigurationWorkItemHandler TimeConfigurationActionHandler => WorkItem as IMigrationTimeConfigurationWorkItemHandler;

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        /// <summary>
        /// Built on first access with the injected services, so it should not be read before those
        /// dependencies are set.
        /// </summary>
        public MigrationTimeConfigurationViewModel ViewModel => _viewModel ?? (_viewModel = new MigrationTimeConfigurationViewModel(ResourceDataManager, NavigationStateWorkItem));

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationTimeConfigurationView.MigrationReport")]
        public MigrationReport MigrationReport
        {
            get { return ViewModel.MigrationReport; }
            set { ViewModel.SetMigrationReport(value); }
        }

        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationTimeConfigurationView.MigrationReport", ThreadOption.UserInterface)]
        public void OnMigrationReportChanged(object sender, StateChangedEventArgs args)
        {
            // A null args, or a new value of another type, passes null on to SetMigrationReport.
            MigrationReport = args?.NewValue as MigrationReport;
        }

        public void OnTimeConfigurationChanged(object sender, TimeConfigurationChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));
            // Each time entry becomes one slot with the same days and times, in the same order. An
            // empty entry list still saves an empty slot list.
            IList<ScheduleTimeSlot> scheduleTimeSlots = new List<ScheduleTimeSlot>();
            foreach (TimeEntry entry in e.TimeEntries)
            {
                ScheduleTimeSlot slot = new ScheduleTimeSlot()
                {
                    StartDay = entry.StartDay,
                    EndDay = entry.EndDay,
                    StartTime = entry.StartTime,
                    EndTime = entry.EndTime
                };
                scheduleTimeSlots.Add(slot);
            }
            TimeConfigurationActionHandler.SaveChangedTimeSlots(scheduleTimeSlots);
        }
    }
}
