/*
 * Keeps the migration report for the time-configuration step in sync with shared state, and turns
 * the time windows the user picks into schedule slots for the work item. Report changes arrive
 * through the state-changed handler and go to a view model created on first use. Time changes are
 * copied into a new slot list and handed over as a whole.
 */
using System.Collections.Generic;

using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TimeConfiguration;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfiguration
{
	public class MigrationTimeConfigurationController : Controller
	{
		private MigrationTimeConfigurationViewModel _viewModel;

		/// <summary>
		/// Yields null when the current WorkItem does not implement the handler interface.
		/// </summary>
		private IMigrationTimeConfigurationWorkItemHandler TimeConfigurationActionHandler
		{
			get { return WorkItem as IMigrationTimeConfigurationWorkItemHandler; }
		}

		[ServiceDependency]
		public IResourceDataManager ResourceDataManager { get; set; }

		[ServiceDependency]
		public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

		public MigrationTimeConfigurationViewModel ViewModel
		{
			// The view model is built on first access from the injected services, so those must be
			// set before anything reads ViewModel or MigrationReport.
			get { return _viewModel ?? (_viewModel = new MigrationTimeConfigurationViewModel(ResourceDataManager, NavigationStateWorkItem)); }
		}

		[State("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationTimeConfigurationView.MigrationReport")]
		public MigrationReport MigrationReport
		{
			get { return ViewModel.MigrationReport; }
			set { ViewModel.SetMigrationReport(value); }
		}

		[StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationTimeConfigurationView.MigrationReport", ThreadOption.UserInterface)]
		public void OnMigrationReportChanged(object sender, StateChangedEventArgs args)
		{
			// A null args, or a new value of another type, passes null on to the view model.
			MigrationReport = (args?.NewValue as MigrationReport);
		}

		public void OnTimeConfigurationChanged(object sender, TimeConfigurationChangedEventArgs e)
		{
			Guard.ArgumentNotNull(e, "e");
			// A fresh list holding every entry is saved each time, so an event with no entries
			// saves an empty list.
			IList<ScheduleTimeSlot> newTimeSlots = new List<ScheduleTimeSlot>();
			foreach (var timeEntry in e.TimeEntries)
			{
				var scheduleTimeSlot = new ScheduleTimeSlot
                {
				StartDay = timeEntry.StartDay,
				EndDay = timeEntry.EndDay,
				StartTime = timeEntry.StartTime,
				EndTime = timeEntry.EndTime
				};
				newTimeSlots.Add(scheduleTimeSlot);
			}

			TimeConfigurationActionHandler.SaveChangedTimeSlots(newTimeSlots);
		}
	}
}
