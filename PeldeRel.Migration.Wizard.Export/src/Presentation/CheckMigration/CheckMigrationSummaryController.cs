/*
 * Connects the check-migration summary view to the wizard. It receives the check report from
 * shared state, passes it to a lazily created view model, and turns link clicks into named actions
 * on its work item.
 */
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Presentation.CheckMigration.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.CheckMigration
{
	public class CheckMigrationSummaryController : Controller
	{
		#region Fields

		CheckMigrationSummaryViewModel _checkMigrationSummaryViewModel;

		#endregion

		#region Properties

		IActionHandler ActionHandler
		{
			get
			{
				// WorkItem must implement IActionHandler. Otherwise this returns null and both
				// click handlers throw a NullReferenceException.
				return WorkItem as IActionHandler;
			}
		}

		[ServiceDependency]
		public IResourceDataManager ResourceDataManager { get; set; }

		public CheckMigrationSummaryViewModel CheckMigrationSummaryViewModel
		{
			get
			{
				// The view model is created on first access with the ResourceDataManager current
				// at that moment. The service must therefore be injected before the view model or
				// CheckMigrationReport is first used.
				return _checkMigrationSummaryViewModel = _checkMigrationSummaryViewModel
															 ?? new CheckMigrationSummaryViewModel(ResourceDataManager);
			}
		}

		[State(StateKeys.CheckMigrationSummaryView.CheckMigrationReport)]
		public CheckMigrationReport CheckMigrationReport
		{
			get { return CheckMigrationSummaryViewModel.CheckMigrationReport; }
			// The controller keeps no copy of its own, so the report lives only in the view model.
			set { CheckMigrationSummaryViewModel.SetCheckMigrationReport(value); }
		}

		#endregion

		#region Methods

		#region state changed

		[StateChanged(StateKeys.CheckMigrationSummaryView.CheckMigrationReport, ThreadOption.Publisher)]
		public void OnCheckMigrationReportChanged(object sender, StateChangedEventArgs args)
		{
			// A null argument, or a value that is not a CheckMigrationReport, sets the report to
			// null.
			var checkMigrationReport = args?.NewValue as CheckMigrationReport;
			CheckMigrationReport = checkMigrationReport;
		}

		#endregion

		#endregion

		#region Link Events

		public void OnLinkClicked(object sender, LinkClickedEventArgs e)
		{
			Guard.ArgumentNotNull(e, "e");

			// The link text itself is the action name passed to the work item.
			ActionHandler.ExecuteAction(e.LinkText, null);
		}

		public void OnShowErrorListWithMissingDocumentsClicked(object sender, System.EventArgs e)
		{
			// The dialog is closed before the error list is opened.
			ActionHandler.ExecuteAction("CloseDialog", null);
			ActionHandler.ExecuteAction("OpenErrorListWithMissingDocuments", null);
		}

		#endregion
	}
}
