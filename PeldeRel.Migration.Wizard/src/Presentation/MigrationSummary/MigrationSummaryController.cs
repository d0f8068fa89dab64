/*
 * Binds the transfer-summary page to two view models that are built on first use, and forwards
 * user clicks to the work item as named actions. Two state keys push in the migration report and
 * the error content. Each setter copies its value into the view models, and the report also passes
 * its document error statistics to the error details model. The link and button handlers turn
 * their event data into an action key and hand it to the action handler.
 */
using PeldeRel.Migration.Wizard.Presentation.ErrorDetails;
using PeldeRel.Migration.Wizard.Presentation.ErrorDetails.ViewModels;

using System;
using System.Windows.Forms;

using PeldeRel.Base.Interface.Business;
using PeldeRel.HelperLibrary.Controls.Winforms;
using PeldeRel.HelperLibrary.Interface;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Migration.Wizard.Presentation.MigrationSummary.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.Windows.Controls.ExtendedControls;

namespace PeldeRel.Migration.Wizard.Presentation.MigrationSummary
{
	public class MigrationSummaryController : Controller
	{
		private MigrationSummaryViewModel _migrationSummaryViewModel;
		private ErrorDetailsViewModel _errorDetailsViewModel;
		/// <summary>
		/// This is resolved on every access and is null when the work item does not implement
		/// IActionHandler, in which case every click handler throws.
		/// </summary>
		private IActionHandler ActionHandler => WorkItem as IActionHandler;

		[ServiceDependency]
		public IResourceDataManager ResourceDataManager { get; set; }

		[ServiceDependency]
		public IMigrationWizardResourceManager MigrationWizardResourceManager { get; set; }

		[ServiceDependency]
		public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

		/// <summary>
		/// This is created on first read, so ResourceDataManager and NavigationStateWorkItem must
		/// already be injected before the report state is first applied.
		/// </summary>
		public MigrationSummaryViewModel MigrationSummaryViewModel => 
			_migrationSummaryViewModel ?? (_migrationSummaryViewModel =
			                               new MigrationSummaryViewModel(ResourceDataManager, NavigationStateWorkItem));

		/// <summary>
		/// This is created once, so the configuration, including the read-only check, is captured
		/// at first access and not re-evaluated afterwards.
		/// </summary>
		public ErrorDetailsViewModel ErrorDetailsViewModel => 
			_errorDetailsViewModel ?? (_errorDetailsViewModel =
			                           new ErrorDetailsViewModel(MigrationWizardResourceManager, CreateErrorDetailsViewConfiguration()));

		[State("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationReport")]
		public MigrationReport MigrationReport
		{
			get { return MigrationSummaryViewModel.MigrationReport; }
			set
			{
				MigrationSummaryViewModel.SetMigrationReport(value);
				// A null report passes null statistics instead of throwing, which clears the error
				// details along with the summary.
				ErrorDetailsViewModel.SetDocumentErrorStatistics(value?.DocumentErrorStatistics);
			}
		}

		[StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationReport", ThreadOption.UserInterface)]
		public void OnMigrationReportChanged(object sender, StateChangedEventArgs args)
		{
			// A value of another type becomes null through the cast, so it clears the page instead
			// of failing.
			MigrationReport = args?.NewValue as MigrationReport;
		}

		[State("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent")]
		public MigrationErrorsContent MigrationErrorContent
		{
			get { return ErrorDetailsViewModel.MigrationErrorContent; }
			set { ErrorDetailsViewModel.SetMigrationErrorContent(value); }
		}

		[StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent", ThreadOption.UserInterface)]
		public void OnMigrationErrorsContentChanged(object sender, StateChangedEventArgs args)
		{
			MigrationErrorContent = args?.NewValue as MigrationErrorsContent;
		}

		public void OnLinkClicked(object sender, MigrationErrorEventArgs e)
		{
			Guard.ArgumentNotNull(e, "e");

			// The link text serves as the action key, and the error type is passed along as the
			// action's argument.
			ActionHandler.ExecuteAction(e.LinkText, e.ErrorType);
		}
		
		public void OnXmlLinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			Guard.ArgumentNotNull(e, "e");

			// XML links carry no error type, so the action receives a null argument.
			ActionHandler.ExecuteAction(e.LinkText, null);
		}

		public void OnRestartMigrationButtonClicked(object sender, ActionClickedEventArgs e)
		{
			Guard.ArgumentNotNull(e, "e");

			// The key comes from the clicked button, for example "RestartMigration" as set in the
			// view configuration.
			ActionHandler.ExecuteAction(e.Key, null);
		}

		/// <summary>
		/// The action key is fixed and the event data is unused, so no guard is needed here.
		/// </summary>
		public void OnStartDeltaMigrationClicked(object sender, EventArgs e)
		{
			ActionHandler.ExecuteAction("CheckDeltaMigration", null);
		}

		private ErrorDetailsViewConfiguration CreateErrorDetailsViewConfiguration()
		{
			var config = new ErrorDetailsViewConfiguration
			             {
				             ShowExcludedDocuments      = true,
							 RowItemButtonKey			= "OpenDocumentErrorList",
							 RowItemIconVisible         = true,
				             ExecuteActionButtonVisible = !NavigationStateWorkItem.IsApplicationInReadOnlyMode,
				             ExecuteActionButtonKey     = "RestartMigration"
			             };
			return config;
		}
	}
}
