/*
 * Connects the configure-migration view to the wizard's workflow. A migration report arriving
 * through shared state is passed to a view model that is built on first use. User choices
 * (confirmation state, time settings, clicked links) are forwarded as named actions to the work
 * item, which acts as action handler. The report property is both stored state and the target of
 * its own change notification, so a new report under that key reaches the view model.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.ConfigureMigration
{
    public class ConfigureMigrationController : Controller
    {
        private ConfigureMigrationViewModel _configureMigrationViewModel;

        /// <summary>
        /// Null when the work item does not implement IActionHandler. Every action method below
        /// uses it without a check, so they need a work item that does.
        /// </summary>
        private IActionHandler ActionHandler
        {
            get { return WorkItem as IActionHandler; }
        }

        [ServiceDependency]
        public IMigrationWizardResourceManager MigrationWizardResourceManager { get; set; }

        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        public ConfigureMigrationViewModel ConfigureMigrationViewModel
        {
            // Built from whatever the two injected services hold at first access, then cached.
            // Reading it before injection would cache a view model built with null services.
            get { return _configureMigrationViewModel ?? (_configureMigrationViewModel = new ConfigureMigrationViewModel(MigrationWizardResourceManager, NavigationStateWorkItem)); }
            set { _configureMigrationViewModel = value; }
        }

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.ConfigureMigrationView.MigrationReport")]
        public MigrationReport MigrationReport
        {
            get { return ConfigureMigrationViewModel.MigrationReport; }
            set { ConfigureMigrationViewModel.SetMigrationReport(value); }
        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.ConfigureMigrationView.MigrationReport", ThreadOption.UserInterface)]
        public void OnMigrationReportChanged(object sender, StateChangedEventArgs args)
        {
            // A null args, or a new value that is not a MigrationReport, sets the report to null.
            MigrationReport = args?.NewValue as MigrationReport;
        }

        public void SaveConfirmationState(ConfirmationState confirmationState)
        {
            Guard.ArgumentNotNull(confirmationState, "confirmationState");
            ActionHandler.ExecuteAction("SaveMigrationConfirmationState", confirmationState);
        }

        public void SaveTimeConfigurationSettings(bool value)
        {
            ActionHandler.ExecuteAction("SaveTimeConfigurationSettings", value);
        }

        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");
            // The link's text is used as the action name, and no argument is passed.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }
    }
}
