/*
 * Connects the migration progress page to the shared workflow state and to its work item's action
 * handling. Two state entries, the migration report and the migration error content, are bound
 * through State attributes. Their StateChanged handlers run on the UI thread and write through the
 * matching properties. Those properties forward each value to lazily created progress and
 * error-detail view models. Link clicks from either view are passed on as named actions to the
 * work item.
 */
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails;
using PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails.ViewModels;
using PeldeRel.Migration.Wizard.Export.Presentation.MigrationState.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationState
{
    public class MigrationStateController : Controller
    {
        #region "Fields"

        private MigrationStateViewModel _migrationStateViewModel;
        private ErrorDetailsViewModel _errorDetailsViewModel;

        #endregion

        #region "Properties"

        /// <summary>
        /// Obtained with an as cast, so it is null when the WorkItem does not implement
        /// IActionHandler.
        /// </summary>
        private IActionHandler ActionHandler => WorkItem as IActionHandler;

        [ServiceDependency]
        public IMigrationWizardResourceManager MigrationWizardResourceManager { get; set; }

        /// <summary>
        /// Created on first read with whatever resource manager is set at that moment. The
        /// ServiceDependency property must therefore be injected first, and later changes to it do
        /// not reach an existing view model.
        /// </summary>
        public MigrationStateViewModel MigrationStateViewModel =>
            _migrationStateViewModel ?? (_migrationStateViewModel =
                new MigrationStateViewModel(MigrationWizardResourceManager));

        /// <summary>
        /// Built the same lazy way, and gets its fixed display configuration once at creation.
        /// </summary>
        public ErrorDetailsViewModel ErrorDetailsViewModel =>
            _errorDetailsViewModel ?? (_errorDetailsViewModel =
                new ErrorDetailsViewModel(MigrationWizardResourceManager, CreateErrorDetailsViewConfiguration()));

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationStateView.MigrationReport")]
        public MigrationReport MigrationReport
        {
            get => MigrationStateViewModel.MigrationReport;
            set
            {
                // One report feeds both view models. The progress model gets the whole report, and
                // the error-details model gets only DocumentErrorStatistics, or null when the
                // report is null.
                MigrationStateViewModel.SetMigrationState(value);
                ErrorDetailsViewModel.SetDocumentErrorStatistics(value?.DocumentErrorStatistics);
            }
        }

        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationStateView.MigrationReport",
            ThreadOption.UserInterface)]
        public void OnMigrationReportChanged(object sender, StateChangedEventArgs args)
        {
            // A missing value, or one that is not a MigrationReport, arrives as null and is passed
            // on as null.
            MigrationReport = args?.NewValue as MigrationReport;
        }

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent")]
        public MigrationErrorsContent MigrationErrorContent
        {
            get => ErrorDetailsViewModel.MigrationErrorContent;
            set =>
                ErrorDetailsViewModel.SetMigrationErrorContent(
                    value);
        }

        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent",
            ThreadOption.UserInterface)]
        public void OnMigrationErrorsContentChanged(object sender, StateChangedEventArgs args)
        {
            // As with the report, any value that is not MigrationErrorsContent becomes null before
            // it reaches the error-details model.
            MigrationErrorContent = args?.NewValue as MigrationErrorsContent;
        }

        #endregion

        #region "Event Handler"

        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));
            // The clicked link's text serves as the action name, and no parameter is passed.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }

        public void OnLinkClicked(object sender, MigrationErrorEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));
            // Also passes the error type, so the action receives the error category the link
            // belongs to.
            ActionHandler.ExecuteAction(e.LinkText, e.ErrorType);
        }

        #endregion

        #region "Private methods"

        private ErrorDetailsViewConfiguration CreateErrorDetailsViewConfiguration()
        {
            // Excluded documents are left out and the execute-action button is hidden. Each row
            // shows its icon and a button bound to the OpenDocumentErrorList key.
            return new ErrorDetailsViewConfiguration
            {
                ShowExcludedDocuments = false,
                RowItemButtonKey = "OpenDocumentErrorList",
                RowItemIconVisible = true,
                ExecuteActionButtonVisible = false
            };
        }

        #endregion
    }
}
