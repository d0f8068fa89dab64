/*
 * Connects the documents view to the wizard's shared state and to its action handling. When the
 * MigrationDocumentsConfiguration or DocumentErrorStatistics state entries change, the handlers
 * cast the new value and pass it through properties into two lazily built view models. Clicks
 * coming back from the view are forwarded as action keys to the work item. The error-details view
 * model is built from the documents view model's configuration on first use, so the documents
 * configuration must be set before it.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Presentation.ErrorDetails;
using PeldeRel.Migration.Wizard.Presentation.ErrorDetails.ViewModels;
using PeldeRel.Migration.Wizard.Presentation.MigrationDocuments.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.MigrationDocuments
{
    public class MigrationDocumentsController : Controller
    {
        #region Methods

        /// <summary>
        /// Injected by the framework. It must be present before ErrorDetailsViewModel is first
        /// read, because it is passed into that view model's constructor.
        /// </summary>
        [ServiceDependency]
        public IMigrationWizardResourceManager MigrationWizardResourceManager { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// This is null when the work item does not implement IActionHandler, and the click
        /// handlers below then fail with a NullReferenceException.
        /// </summary>
        private IActionHandler ActionHandler { get { return WorkItem as IActionHandler; } }

        private MigrationDocumentsViewModel _migrationDocumentsViewModel;
		public MigrationDocumentsViewModel ViewModel
		{
			// Created on first read and reused afterwards, so the state setters and the view's
			// bindings share one instance.
			get { return _migrationDocumentsViewModel ?? (_migrationDocumentsViewModel = new MigrationDocumentsViewModel()); }
		}

        private ErrorDetailsViewModel _errorDetailsViewModel;
        public ErrorDetailsViewModel ErrorDetailsViewModel
        {
            // Built once and cached. It keeps the ErrorDetailsViewConfiguration present at first
            // access, and later configurations reach it only through SetMigrationErrorContent.
            get { return _errorDetailsViewModel ?? (_errorDetailsViewModel = new ErrorDetailsViewModel(MigrationWizardResourceManager, ViewModel.MigrationDocumentsConfiguration.ErrorDetailsViewConfiguration)); }
        }

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration")]
        public MigrationDocumentsConfiguration MigrationDocumentsConfiguration
        {
            get { return ViewModel.MigrationDocumentsConfiguration; }
            set
            {
                // A cleared or mistyped state entry arrives as null and is ignored.
                if (value == null)
                {
                    return;
                }

                // The documents view model is updated first so that the error-details view model,
                // which may be created on the next line, reads the new configuration.
                ViewModel.SetMigrationDocumentsConfiguration(value);
                ErrorDetailsViewModel.SetMigrationErrorContent(MigrationDocumentsConfiguration.MigrationErrorsContent);
            }
        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration", Torderel.Framework.EventModel.ThreadOption.UserInterface)]
        public void OnMigrationDocumentsConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            // If args is missing or the value has another type, null is passed to the setter as
            // is.
            MigrationDocumentsConfiguration = args?.NewValue as MigrationDocumentsConfiguration;
        }

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.DocumentErrorStatistics")]
        public DocumentErrorStatistics DocumentErrorStatistics
        {
            get { return ErrorDetailsViewModel.DocumentErrorStatistics; }
            set
            {
                ErrorDetailsViewModel.SetDocumentErrorStatistics(value);
            }
        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.DocumentErrorStatistics", Torderel.Framework.EventModel.ThreadOption.UserInterface)]
        public void OnDocumentErrorStatisticsChanged(object sender, StateChangedEventArgs args)
        {
            // Same conversion as for the configuration: a value of another type arrives as null.
            DocumentErrorStatistics = args?.NewValue as DocumentErrorStatistics;
        }

        public void OnExecuteActionButtonClicked(object sender, ActionClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");

            // The button's Key is used as the action key, and no error type is passed.
            ActionHandler.ExecuteAction(e.Key, null);
        }

        public void OnLinkClicked(object sender, MigrationErrorEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");

            // A link inside the error list uses its text as the action key and passes its error
            // type as the second argument.
            ActionHandler.ExecuteAction(e.LinkText, e.ErrorType);
        }

        public void OnActionLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");

            // Hint-label links also use their text as the action key, but pass no error type.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }

        #endregion
    }
}
