/*
 * Connects the expert configuration dialog to the workflow. The MigrationConfiguration held in
 * shared state is pushed into a lazily created view model, and each button click is forwarded to
 * the IMigrationExpertConfigurationHandler provided by the work item. Saving sends the view
 * model's current configuration, while reset, close and both restore actions pass no data and
 * leave the work to the handler.
 */
using System;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationExpertConfiguration
{
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.StateModel;
    using ViewModels;
    using PeldeRel.Migration.Wizard.Export.Interface.Workflow;

    /// <summary>
    /// Controller für die MigrationExpertConfigurationView
    /// </summary>
    public class MigrationExpertConfigurationController : Controller
    {
        private MigrationExpertConfigurationViewModel _migrationExpertConfigurationViewModel;

        /// <summary>
        /// Resolved from WorkItem on each use. If the work item does not implement the interface,
        /// the cast gives null and every click handler below throws NullReferenceException.
        /// </summary>
        private IMigrationExpertConfigurationHandler MigrationExpertConfigurationHandler => WorkItem as IMigrationExpertConfigurationHandler;

        /// <summary>
        /// Must be set before ViewModel is first read, because that first read creates the view
        /// model with the value present at that moment.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public MigrationExpertConfigurationViewModel ViewModel
        {
            get
            {
                // Created only once; assigning through the setter replaces it, and later state
                // changes then go to the replacement.
                return _migrationExpertConfigurationViewModel ??= new MigrationExpertConfigurationViewModel(ResourceDataManager);
            }
            set
            {
                _migrationExpertConfigurationViewModel = value;
            }
        }

        /// <summary>
        /// Zuordnung <see cref="MigrationConfiguration"/>
        /// </summary>
        [State(StateKeys.MigrationExpertConfigurationView.MigrationConfiguration)]
        public MigrationConfiguration MigrationConfiguration
        {
            // Reads and writes go through the view model, so the controller keeps no configuration
            // of its own.
            get { return ViewModel.MigrationConfiguration; }
            set { ViewModel.SetMigrationConfiguration(value);}
        }

        /// <summary>
        /// Erzeugt einen <see cref="MigrationExpertConfigurationController"/>
        /// </summary>
        public MigrationExpertConfigurationController()
        {
        }

        /// <summary>
        /// Wird aufgerufen wenn sich die <see cref="MigrationConfiguration"/> ändert.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="args">Der zugehörige Event-Parameter.</param>
        [StateChanged(StateKeys.MigrationExpertConfigurationView.MigrationConfiguration, ThreadOption.UserInterface)]
        public void OnMigrationConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            // Runs on the UI thread; missing args or a new value of another type pass null to
            // SetMigrationConfiguration.
            MigrationConfiguration = args?.NewValue as MigrationConfiguration;
        }

        /// <summary>
        /// Wird aufgerufen wenn der Knopf zum speichern der Experten-Konfiguration bestätigt wird.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Der zugehörige Event-Parameter.</param>
        public void OnSetConfigurationClicked(object sender, EventArgs e)
        {
            // Sends whatever configuration the view model holds at the moment of the click.
            MigrationExpertConfigurationHandler.SetMigrationConfiguration(ViewModel.MigrationConfiguration);
        }

        /// <summary>
        /// Wird aufgerufen wenn der Knopf zum Zurücksetzen der Experten-Konfiguration bestätigt wird.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Der zugehörige Event-Parameter.</param>
        public void OnResetConfigurationClicked(object sender, EventArgs e)
        {
            MigrationExpertConfigurationHandler.ResetMigrationConfiguration();
        }

        /// <summary>
        /// Wird aufgerufen wenn der Knopf zum Schließen des Dialogfensters bestätigt wird.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Der zugehörige Event-Parameter.</param>
        public void OnCloseClicked(object sender, EventArgs e)
        {
            MigrationExpertConfigurationHandler.CloseDialog();
        }

        /// <summary>
        /// Wird aufgerufen wenn der Knopf zum Wiederherstellen der Logeinstellungen bestätigt wird.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Der zugehörige Event-Parameter.</param>
        public void OnRestoreLogsClicked(object sender, EventArgs e)
        {
            MigrationExpertConfigurationHandler.RestoreLogFiles();
        }

        /// <summary>
        /// Wird aufgerufen wenn der Knopf Migrationseinstellungen wiederherstellen bestätigt wird.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Der zugehörige Event-Parameter.</param>
        public void OnRestoreMigrationSettingsClicked(object sender, EventArgs e)
        {
            MigrationExpertConfigurationHandler.RestoreMigrationSettings();
        }
    }
}
