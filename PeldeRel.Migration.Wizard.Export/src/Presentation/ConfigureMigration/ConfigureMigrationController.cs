/*
 * Connects the configure-migration screen to the wizard's shared state and actions. The migration
 * report arrives through a state key, and both the state property and the state-change handler
 * pass it to the view model, which is created from the injected services on first use. User
 * choices go the other way: the confirmation state, the timing setting and clicked links are all
 * forwarded as named actions to the work item, which has to implement the action handler.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using System.Windows.Forms;


namespace PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigration
{
    public class ConfigureMigrationController : Controller
    {
        private ConfigureMigrationViewModel _configureMigrationViewModel;

        /// <summary>
        /// Yields null when the work item is not an action handler, and the three methods below
        /// that execute actions rely on it being one.
        /// </summary>
        private IActionHandler ActionHandler => WorkItem as IActionHandler;

        [ServiceDependency]
        public IMigrationWizardResourceManager MigrationWizardResourceManager { get; set; }

        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        public ConfigureMigrationViewModel ConfigureMigrationViewModel
        {
            // Captures both injected services when it is created, so it should not be read before
            // injection has set them.
            get => _configureMigrationViewModel ?? (_configureMigrationViewModel = new ConfigureMigrationViewModel(MigrationWizardResourceManager, NavigationStateWorkItem));
            set => _configureMigrationViewModel = value;
        }

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ConfigureMigrationView.MigrationReport")]
        public MigrationReport MigrationReport
        {
            get => ConfigureMigrationViewModel.MigrationReport;
            // Nothing is stored in the controller: the getter reads the report back from the view
            // model and the setter hands it over.
            set => ConfigureMigrationViewModel.SetMigrationReport(value);
        }

        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ConfigureMigrationView.MigrationReport", ThreadOption.UserInterface)]
        public void OnMigrationReportChanged(object sender, StateChangedEventArgs args)
        {
            // A null argument or a value that is not a report passes null on to the view model.
            MigrationReport = args?.NewValue as MigrationReport;
        }

        public void SaveConfirmationState(ConfirmationState confirmationState)
        {
            Guard.ArgumentNotNull(confirmationState, nameof(confirmationState));
            ActionHandler.ExecuteAction("SaveMigrationConfirmationState", confirmationState);
        }

        public void SaveTimeConfigurationSettings(bool value)
        {
            ActionHandler.ExecuteAction("SaveTimeConfigurationSettings", value);
        }

        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));
            // The link text itself is used as the action name, so links must be labelled with
            // action names the handler knows; no parameter is sent.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }
    }
}
