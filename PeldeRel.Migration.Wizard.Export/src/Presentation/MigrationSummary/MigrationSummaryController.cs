/*
 * Drives the migration summary screen. It keeps two lazily built view models, feeds them the
 * migration report and error content from shared state, and turns every click into a named action
 * on the work item's action handler. State changes for the report and the error content arrive on
 * a background thread and go through the same property setters as direct assignment, so both view
 * models always get the same values. Clicks pass either a key taken from the event args or a fixed
 * action name, plus an error type or null.
 */
using System;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails;
using PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails.ViewModels;
using PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummary.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummary
{
    /// <summary>
    /// Business logic of MigrationSummary.
    /// </summary>
	public class MigrationSummaryController : Controller
	{
        /// <summary>
        /// Backing fields for the view models; each stays null until its property is first read and
        /// is then reused for the controller's lifetime.
        /// </summary>
        private MigrationSummaryViewModel _migrationSummaryViewModel;
        private ErrorDetailsViewModel _errorDetailsViewModel;

        private IActionHandler ActionHandler
        {
            // Every click handler relies on the work item implementing IActionHandler, because the
            // as cast yields null otherwise.
            get { return WorkItem as IActionHandler; }
        }

        /// <summary>
        /// ResourceDataManager property.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// MigrationWizardResourceManager property.
        /// </summary>
        [ServiceDependency]
        public IMigrationWizardResourceManager MigrationWizardResourceManager { get; set; }

        /// <summary>
        /// NavigationStateWorkItem property.
        /// </summary>
        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        /// <summary>
        /// MigrationSummaryViewModel property.
        /// </summary>
        public MigrationSummaryViewModel MigrationSummaryViewModel
        {
            get
            {
                // Created on first read with the injected services of that moment, so the service
                // dependencies must be set before anything touches this property or the
                // MigrationReport state.
                return _migrationSummaryViewModel ??
                       (_migrationSummaryViewModel = new MigrationSummaryViewModel(ResourceDataManager,
                           NavigationStateWorkItem));
            }
        }

        /// <summary>
        /// ErrorDetailsViewModel property.
        /// </summary>
        public ErrorDetailsViewModel ErrorDetailsViewModel
        {
            get
            {
                // The configuration is built only once, here, so the read-only mode read inside
                // CreateErrorDetailsViewConfiguration is fixed at first access and later mode
                // changes do not update the button.
                return _errorDetailsViewModel
                    ?? (_errorDetailsViewModel = new ErrorDetailsViewModel(MigrationWizardResourceManager,
                                                                            CreateErrorDetailsViewConfiguration()));
            }
        }

        /// <summary>
        /// MigrationReport state.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationSummaryView.MigrationReport")]
        public MigrationReport MigrationReport
        {
            get { return MigrationSummaryViewModel.MigrationReport; }
            set
            {
                // The summary view model gets the whole report, while the error details view model
                // gets only its document error statistics; a null report passes null statistics
                // through the null-conditional access.
                MigrationSummaryViewModel.SetMigrationReport(value);
                ErrorDetailsViewModel.SetDocumentErrorStatistics(value?.DocumentErrorStatistics);
            }
        }

        /// <summary>
        /// OnMigrationReportChanged state change event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">StateChangedEventArgs.</param>
        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationSummaryView.MigrationReport", ThreadOption.BackgroundThread)]
        public void OnMigrationReportChanged(object sender, StateChangedEventArgs args)
        {
            // Runs on a background thread; a missing args or a value of another type becomes null
            // and clears both view models through the setter.
            MigrationReport = args?.NewValue as MigrationReport;
        }

        /// <summary>
        /// MigrationErrorContent state.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent")]
        public MigrationErrorsContent MigrationErrorContent
        {
            get { return ErrorDetailsViewModel.MigrationErrorContent; }
            // The error content lives only in the error details view model; this property just
            // forwards to it.
            set { ErrorDetailsViewModel.SetMigrationErrorContent(value); }
        }

        /// <summary>
        /// OnMigrationErrorsContentChanged state change event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">StateChangedEventArgs.</param>
        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent", ThreadOption.BackgroundThread)]
        public void OnMigrationErrorsContentChanged(object sender, StateChangedEventArgs args)
        {
            // As with the report, a value that is not MigrationErrorsContent, or null args,
            // becomes null here.
            MigrationErrorContent = args?.NewValue as MigrationErrorsContent;
        }

        /// <summary>
        /// OnLinkClicked
        /// </summary>
        public void OnLinkClicked(object sender, MigrationErrorEventArgs e)
        {
            // Throws before dispatch, so a null event args never reaches the action handler.
            Guard.ArgumentNotNull(e, "e");

            // The clicked link text serves as the action key, and the error type goes along so the
            // handler can tell which error category the link belongs to.
            ActionHandler.ExecuteAction(e.LinkText, e.ErrorType);
        }

        /// <summary>
        /// OnXmlLinkClicked
        /// </summary>
        public void OnXmlLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");
            
            // Links in the XML view carry no error category, so null is passed in place of an
            // error type.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }

        /// <summary>
        /// Handle the restart of the migration.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">ActionClickedEventArgs.</param>
        public void OnRestartMigrationButtonClicked(object sender, ActionClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");

            // The key carried by the event args names the action, which the configuration below
            // sets to RestartMigration.
            ActionHandler.ExecuteAction(e.Key, null);
        }

        /// <summary>
        /// Handle on start delta migration button clicked event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        public void OnStartDeltaMigrationClicked(object sender, EventArgs e)
        {
            // Fixed action names here and in the next two handlers; the sender and event args are
            // ignored.
            ActionHandler.ExecuteAction("CheckDeltaMigration", null);
        }

        /// <summary>
        /// Handle on reset export button clicked event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        public void OnResetExportClicked(object sender, EventArgs e)
        {
            ActionHandler.ExecuteAction("ResetExport", null);
        }        

        /// <summary>
        /// Handle the on export result clicked event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        public void OnExportResultClicked(object sender, EventArgs e)
        {
            ActionHandler.ExecuteAction("CheckMissingDocuments", null);
        }

        private ErrorDetailsViewConfiguration CreateErrorDetailsViewConfiguration()
        {
            // Rows show an icon and a button keyed OpenDocumentErrorList, and excluded documents
            // are listed. The restart button is hidden when the application is in read-only mode;
            // for example, IsApplicationInReadOnlyMode true gives ExecuteActionButtonVisible
            // false.
            return new ErrorDetailsViewConfiguration
            {
                ShowExcludedDocuments = true,
                RowItemButtonKey = "OpenDocumentErrorList",
                RowItemIconVisible = true,
                ExecuteActionButtonVisible = !NavigationStateWorkItem.IsApplicationInReadOnlyMode,
                ExecuteActionButtonKey = "RestartMigration"
            };
        }
    }
}
