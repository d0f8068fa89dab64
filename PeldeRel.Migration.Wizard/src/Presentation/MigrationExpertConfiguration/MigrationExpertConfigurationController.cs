/*
 * Connects an expert settings dialog to a handler provided by the hosting work item. The
 * MigrationConfiguration state value is mirrored into a lazily created view model through both the
 * State binding and the UI-thread change handler. Each button handler forwards to the handler; the
 * apply button passes the view model's current configuration.
 */
using System;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Migration.Wizard.Presentation.MigrationExpertConfiguration.ViewModels;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Presentation.MigrationExpertConfiguration
{
    public class MigrationExpertConfigurationController : Controller
    {
        private MigrationExpertConfigurationViewModel _migrationExpertConfigurationViewModel;

        /// <summary>
        /// Resolved on every use by casting WorkItem. The work item must implement this interface,
        /// otherwise the cast yields null and every click handler throws NullReferenceException.
        /// </summary>
        private IMigrationExpertConfigurationHandler MigrationExpertConfigurationHandler => WorkItem as IMigrationExpertConfigurationHandler;

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public MigrationExpertConfigurationViewModel ViewModel
        {
            // Created on first access with ResourceDataManager, so the service must be injected
            // before anything reads ViewModel. A later set replaces the instance.
            get { return _migrationExpertConfigurationViewModel ?? (_migrationExpertConfigurationViewModel = new MigrationExpertConfigurationViewModel(ResourceDataManager)); }
            set { _migrationExpertConfigurationViewModel = value; }
        }

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationExpertConfigurationView.MigrationConfiguration")]
        public Interface.BusinessObjects.MigrationConfiguration MigrationConfiguration
        {
            get => ViewModel.MigrationConfiguration;
            set => ViewModel.SetMigrationConfiguration(value);
        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationExpertConfigurationView.MigrationConfiguration", ThreadOption.UserInterface)]
        public void OnMigrationConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            // Null args, or a value of another type, sets the configuration to null.
            MigrationConfiguration = args?.NewValue as Interface.BusinessObjects.MigrationConfiguration;
        }

        public void OnSetConfigurationClicked(object sender, EventArgs e)
        {
            MigrationExpertConfigurationHandler.SetMigrationConfiguration(ViewModel.MigrationConfiguration);
        }

        public void OnResetConfigurationClicked(object sender, EventArgs e)
        {
            MigrationExpertConfigurationHandler.ResetMigrationConfiguration();
        }

        public void OnCloseClicked(object sender, EventArgs e)
        {
            MigrationExpertConfigurationHandler.CloseDialog();
        }

        public void OnRestoreLogsClicked(object sender, EventArgs e)
        {
            MigrationExpertConfigurationHandler.RestoreLogFiles();
        }

        public void OnRestoreMigrationSettingsClicked(object sender, EventArgs e)
        {
            MigrationExpertConfigurationHandler.RestoreMigrationSettings();
        }
    }
}
