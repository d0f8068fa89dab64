using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Presentation.MigrationDocuments.ViewModels;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails;
using PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails.ViewModels;
using Torderel.Framework.Diagnostics;

using LinkClickedEventArgs = System.Windows.Forms.LinkClickedEventArgs;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationDocuments
{
    /// <summary>
    /// Controller for <see cref="MigrationDocumentsView" />
    /// </summary>
    public class MigrationDocumentsController : Controller
    {
        /// <summary>
        /// Gets <see cref="IActionHandler" />
        /// </summary>
        private IActionHandler ActionHandler => WorkItem as IActionHandler;

        /// <summary>
        /// Gets or sets the <see cref="IMigrationWizardResourceManager" />
        /// </summary>
        [Torderel.Framework.ServiceModel.ServiceDependency]
        public IMigrationWizardResourceManager MigrationWizardResourceManager { get; set; }

        /// <summary>
        /// Gets <see cref="MigrationDocumentsViewModel" />
        /// </summary>
        public MigrationDocumentsViewModel ViewModel => _migrationDocumentsViewModel ?? (_migrationDocumentsViewModel = new MigrationDocumentsViewModel());

        /// <summary>
        /// Gets <see cref="ErrorDetailsViewModel" />
        /// </summary>
        public ErrorDetailsViewModel ErrorDetailsViewModel => _errorDetailsViewModel ?? (_errorDetailsViewModel = new ErrorDetailsViewModel(MigrationWizardResourceManager, ViewModel.MigrationDocumentsConfiguration.ErrorDetailsViewConfiguration));

        /// <summary>
        /// Gets or sets <see cref="MigrationDocumentsConfiguration" />
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration")]
        public MigrationDocumentsConfiguration MigrationDocumentsConfiguration 
        { 
            get => ViewModel.MigrationDocumentsConfiguration; 
            set
            {
                if (value == null)
                {
                    return;
                }

                ViewModel.SetMigrationDocumentsConfiguration(value);
                ErrorDetailsViewModel.SetMigrationErrorContent(MigrationDocumentsConfiguration.MigrationErrorsContent);
            }
        }
        
        /// <summary>
        /// Is called when the <see cref="MigrationDocumentsConfiguration" /> is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration", ThreadOption.UserInterface)]
        public void OnMigrationDocumentsConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            MigrationDocumentsConfiguration = args?.NewValue as MigrationDocumentsConfiguration;
        }

        /// <summary>
        /// Gets or sets <see cref="DocumentErrorStatistics" />
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationDocumentsView.DocumentErrorStatistics")]
        public DocumentErrorStatistics DocumentErrorStatistics
        {
            get => ErrorDetailsViewModel.DocumentErrorStatistics;
            set => ErrorDetailsViewModel.SetDocumentErrorStatistics(value);
        }

        /// <summary>
        /// Is called when the <see cref="DocumentErrorStatistics" /> is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationDocumentsView.DocumentErrorStatistics", ThreadOption.UserInterface)]
        public void OnDocumentErrorStatisticsChanged(object sender, StateChangedEventArgs args)
        {
            DocumentErrorStatistics = args?.NewValue as DocumentErrorStatistics;
        }

        /// <summary>
        /// Is called when the execute action button was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnExecuteActionButtonClicked(object sender, ActionClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));
            ActionHandler.ExecuteAction(e.Key, null);
        }

        /// <summary>
        /// Is called when a migration errors link was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnLinkClicked(object sender, MigrationErrorEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));
            ActionHandler.ExecuteAction(e.LinkText, e.ErrorType);
        }

        /// <summary>
        /// Is called when a link within documents view has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnActionLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));
            ActionHandler.ExecuteAction(e.LinkText, null);
        }


        private MigrationDocumentsViewModel _migrationDocumentsViewModel;
        private ErrorDetailsViewModel _errorDetailsViewModel;
    }
}
