/*
 * Connects the wizard's shared state to the migration state view model and the error details view
 * model. The two properties marked with State attributes are bound to state keys. Their
 * StateChanged handlers run on the UI thread and pass each new value through the matching setter
 * into the view models. Link clicks are turned into actions on the work item, named by the link
 * text. Both view models are created lazily with the injected resource manager, so the first
 * access has to come after injection.
 */
using System.Windows.Forms;

using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Presentation.ErrorDetails;
using PeldeRel.Migration.Wizard.Presentation.ErrorDetails.ViewModels;
using PeldeRel.Migration.Wizard.Presentation.MigrationState.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Presentation.MigrationState
{
    /// <summary>
    /// View controller for the migration state view of the wizard.
    /// </summary>
    public class MigrationStateController : Controller
    {
        #region Private Members

        private MigrationStateViewModel _migrationStateViewModel;

        private ErrorDetailsViewModel _errorDetailsViewModel;

        /// <summary>
        /// Null when the work item does not implement IActionHandler; both link handlers need it to
        /// be non-null.
        /// </summary>
        private IActionHandler ActionHandler
        {
            get
            {
                return this.WorkItem as IActionHandler;
            }
        }
        #endregion

        #region Service Dependencies

        /// <summary>
        /// Gets or sets the migration wizard resource manager.
        /// </summary>
        /// <value>The migration wizard resource manager.</value>
        [ServiceDependency]
        public IMigrationWizardResourceManager MigrationWizardResourceManager
        {
            get;
            set;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the view model for <see cref="PeldeRel.Migration.Wizard.Presentation.MigrationState.Views.MigrationStateView"/>.
        /// </summary>
        public MigrationStateViewModel MigrationStateViewModel
        {
            // Never return null.
            get
            {
                // The resource manager is captured when this getter is first called, and later
                // injections do not reach an existing view model.
                return _migrationStateViewModel
                       ?? (_migrationStateViewModel = new MigrationStateViewModel(this.MigrationWizardResourceManager));
            }
        }

        public ErrorDetailsViewModel ErrorDetailsViewModel
        {
            // Created on first access in the same way, with the fixed configuration below.
            get { return _errorDetailsViewModel ?? (_errorDetailsViewModel = new ErrorDetailsViewModel(this.MigrationWizardResourceManager, CreateErrorDetailsViewConfiguration())); }
        }

        #endregion

        /// <summary>
        /// Gets or sets the migration report that is held in the state.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationStateView.MigrationReport")]
        public MigrationReport MigrationReport
        {
            get
            {
                // Reads back what the setter last gave the view model, so the state store sees the
                // same report.
                return this.MigrationStateViewModel.MigrationReport;
            }

            set
            {
                // A null report is passed on too; the null-conditional hands the error view model
                // null statistics instead of throwing.
                this.MigrationStateViewModel.SetMigrationState(value);
                this.ErrorDetailsViewModel.SetDocumentErrorStatistics(value?.DocumentErrorStatistics);
            }
        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationStateView.MigrationReport", ThreadOption.UserInterface)]
        public void OnMigrationReportChanged(object sender, StateChangedEventArgs args)
        {
            // A null args or a value of another type becomes null, which the setter then forwards
            // as described above.
            this.MigrationReport = args?.NewValue as MigrationReport;
        }

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent")]
        public MigrationErrorsContent MigrationErrorContent
        {
            get
            {
                // Returns the content held by the error details view model, which the setter below
                // replaces.
                return this.ErrorDetailsViewModel.MigrationErrorContent;
            }

            set
            {
                this.ErrorDetailsViewModel.SetMigrationErrorContent(value);
            }
        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent", ThreadOption.UserInterface)]
        public void OnMigrationErrorsContentChanged(object sender, StateChangedEventArgs args)
        {
            // Same conversion as for the report: anything that is not MigrationErrorsContent
            // arrives as null.
            this.MigrationErrorContent = args?.NewValue as MigrationErrorsContent;
        }

        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Guard.
            Guard.ArgumentNotNull(e, "e");
            // The link text itself is the action name; plain links carry no parameter.
            this.ActionHandler.ExecuteAction(e.LinkText, null);
        }

        public void OnLinkClicked(object sender, MigrationErrorEventArgs e)
        {
            // Guard.
            Guard.ArgumentNotNull(e, "e");
            // Error links also pass their error type as the action parameter.
            this.ActionHandler.ExecuteAction(e.LinkText, e.ErrorType);
        }

        private ErrorDetailsViewConfiguration CreateErrorDetailsViewConfiguration()
        {
            // Hides excluded documents and the execute button, shows row icons, and gives each row
            // a button with the OpenDocumentErrorList key.
            return new ErrorDetailsViewConfiguration()
            {
                ShowExcludedDocuments = false,
                RowItemButtonKey = "OpenDocumentErrorList",
                RowItemIconVisible = true,
                ExecuteActionButtonVisible = false
            };
        }
    }
}
