/*
 * Runs the expert configuration dialog and forwards its actions to CommunicationWorkItem.
 * ShowDialog first loads the latest configuration into State, then opens the view in a new SDI
 * workspace and listens for it closing; the close handler detaches itself and removes that
 * workspace. Applying a configuration and closing the dialog both close the view in that
 * workspace, so they need ShowDialog to have run first, because until then the workspace field is
 * null. Resetting reloads the configuration into State so the open view reflects it. Restoring log
 * files ends with a message that receives the restore folder path.
 */
using System.IO;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Export.Interface;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.Workspaces;
using PeldeRel.Base.Business.ServiceWrappers;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using PeldeRel.Migration.Wizard.Export.Presentation;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.PresentationModel.WorkItems;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item for the migration expert configuration
    /// </summary>
    public class MigrationExpertConfigurationWorkItem : SmartPartWorkItemBase, IMigrationExpertConfigurationHandler
    {
        private IWorkspaceManager _workspaceManager;
        private IDmsMessageManager _messageManager;
        /// <summary>
        /// Set by each ShowDialog. SetMigrationConfiguration and CloseDialog dereference it, so
        /// calling either before ShowDialog throws.
        /// </summary>
        private IWorkspace _migrationExpertConfigurationWorkspace;

        private IWorkspaceManager WorkspaceManager
        {
            get { return _workspaceManager ?? (_workspaceManager = Services.Get<IWorkspaceManager>(true)); }
        }

        private IDmsMessageManager MessageManager
        {
            get { return _messageManager ?? (_messageManager = Services.Get<IDmsMessageManager>(true)); }
        }

        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.SmartPartKey" />
        /// </summary>
        protected override string SmartPartKey
        {
            get { return "PeldeRel.Migration.Wizard.Export.Presentation.MigrationExpertConfigurationView"; }
        }

        /// <summary>
        /// See <see cref="IMigrationExpertConfigurationHandler.ShowDialog" />
        /// </summary>
        public void ShowDialog()
        {
            // State must hold the current configuration before the view is shown, so the view
            // opens with the latest values.
            RefreshMigrationConfiguration();

            _migrationExpertConfigurationWorkspace = WorkspaceManager.AddNewWorkspace(
                "PeldeRel.Migration.WorkspaceKeys.MigrationExpertConfiguration", "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);
            // Hooked before Show so that the view's closing is caught and its workspace gets
            // removed.
            _migrationExpertConfigurationWorkspace.SmartPartClosed += OnSmartPartClosed;
            _migrationExpertConfigurationWorkspace.Show(SmartPart);
        }

        /// <summary>
        /// See <see cref="IMigrationExpertConfigurationHandler.SetMigrationConfiguration" />
        /// </summary>
        public void SetMigrationConfiguration(MigrationConfiguration migrationConfiguration)
        {
            // The configuration is sent before the view closes, so if this call throws, the dialog
            // stays open.
            CommunicationWorkItem.SetMigrationConfiguration(migrationConfiguration);
            _migrationExpertConfigurationWorkspace.Close(SmartPart);
        }

        /// <summary>
        /// See <see cref="IMigrationExpertConfigurationHandler.ResetMigrationConfiguration" />
        /// </summary>
        public void ResetMigrationConfiguration()
        {
            CommunicationWorkItem.ResetMigrationConfiguration();
            // Reads the configuration again after the reset so the open view shows the reset
            // values.
            RefreshMigrationConfiguration();
        }

        /// <summary>
        /// See <see cref="IMigrationExpertConfigurationHandler.CloseDialog" />
        /// </summary>
        public void CloseDialog()
        {
            _migrationExpertConfigurationWorkspace.Close(SmartPart);
        }

        /// <summary>
        /// See <see cref="IMigrationExpertConfigurationHandler.RestoreLogFiles" />
        /// </summary>
        public void RestoreLogFiles()
        {
            CommunicationWorkItem.RestoreLogFiles();
            // The path is the active data path plus an Import subfolder and a fixed folder name;
            // it is passed as the only argument of message DOK50023.
            string restoreLogFilePath = Path.Combine(CommunicationWorkItem.GetActiveDataPath(), "Import", "Wiederhergestellte Logs");
            MessageManager.Show(this, "DOK50023", new object[] { restoreLogFilePath });
        }

        /// <summary>
        /// See <see cref="IMigrationExpertConfigurationHandler.RestoreMigrationSettings" />
        /// </summary>
        public void RestoreMigrationSettings()
        {
            CommunicationWorkItem.RestoreMigrationSettings();
        }

        private void OnSmartPartClosed(object sender, WorkspaceEventArgs e)
        {
            // Detaching first means no handler is left on a workspace that is being removed; each
            // ShowDialog subscribes to its own new workspace.
            _migrationExpertConfigurationWorkspace.SmartPartClosed -= OnSmartPartClosed;
            WorkspaceManager.RemoveWorkspace(_migrationExpertConfigurationWorkspace, this);
        }

        private void RefreshMigrationConfiguration()
        {
            // Asks CommunicationWorkItem to update before reading its MigrationConfiguration
            // property, so State gets current values rather than an older snapshot.
            CommunicationWorkItem.UpdateMigrationConfiguration();
            State[StateKeys.MigrationExpertConfigurationView.MigrationConfiguration] =
                CommunicationWorkItem.MigrationConfiguration;
        }
    }
}
