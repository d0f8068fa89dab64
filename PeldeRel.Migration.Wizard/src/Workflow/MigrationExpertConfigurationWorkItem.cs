/*
 * Runs the expert-settings dialog in its own SDI workspace and routes its commands to
 * CommunicationWorkItem. ShowDialog must run first: it loads the current configuration into State
 * and creates the workspace that SetMigrationConfiguration, CloseDialog and OnSmartPartClosed all
 * use. Saving stores the configuration and closes the view. Resetting reloads the configuration
 * into State while the dialog stays open. The closed handler detaches itself and removes the
 * workspace again.
 */
using System.IO;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.Tracing;
using Torderel.Framework.PresentationModel.Workspaces;

namespace PeldeRel.Migration.Wizard.Workflow
{
  public class MigrationExpertConfigurationWorkItem : SmartPartWorkItemBase,
                                                      IMigrationExpertConfigurationHandler
  {
    private IWorkspaceManager _workspaceManager;

    private IDmsMessageManager _messageManager;

    /// <summary>
    /// Set only by ShowDialog and null before its first call, so the save and close methods depend
    /// on ShowDialog having run.
    /// </summary>
    private IWorkspace _migrationExpertConfigurationWorkspace;

    private IWorkspaceManager WorkspaceManager
    {
      get
      {
        return (_workspaceManager ??=
                Services.Get<IWorkspaceManager>(true));
      }
    }

    private IDmsMessageManager MessageManager
    {
      get
      {
        return (_messageManager ??=
                Services.Get<IDmsMessageManager>(true));
      }
    }

    protected override string SmartPartKey
    {
      get => "PeldeRel.Migration.Wizard.Presentation.MigrationExpertConfigurationView";
    }

    public void ShowDialog()
    {
      RefreshMigrationConfiguration();
      _migrationExpertConfigurationWorkspace
          = WorkspaceManager
              .AddNewWorkspace("PeldeRel.Migration.WorkspaceKeys.MigrationExpertConfiguration",
                               "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace",
                               this);
      // Attached before Show and detached again in OnSmartPartClosed, so each new workspace
      // carries one handler.
      _migrationExpertConfigurationWorkspace.SmartPartClosed += OnSmartPartClosed;
      _migrationExpertConfigurationWorkspace.Show(SmartPart);
    }

    public void SetMigrationConfiguration(MigrationConfiguration migrationConfiguration)
    {
      CommunicationWorkItem.SetMigrationConfiguration(migrationConfiguration);
      _migrationExpertConfigurationWorkspace.Close(SmartPart);
    }

    public void ResetMigrationConfiguration()
    {
      CommunicationWorkItem.ResetMigrationConfiguration();
      // Reloading after the reset makes the State entry hold the configuration as
      // CommunicationWorkItem now has it.
      RefreshMigrationConfiguration();
    }

    public void CloseDialog()
    {
      _migrationExpertConfigurationWorkspace.Close(SmartPart);
    }

    public void RestoreLogFiles()
    {
      CommunicationWorkItem.RestoreLogFiles();
      // The restored logs are reported under the Import folder of the active data path. That path
      // is passed as the argument of message DOK50023.
      string path
          = System.IO.Path.Combine(CommunicationWorkItem.GetActiveDataPath(), "Import",
                                   "Wiederhergestellte Logs");
      MessageManager.Show(this, "DOK50023", path);
    }

    public void RestoreMigrationSettings()
    {
      CommunicationWorkItem.RestoreMigrationSettings();
    }

    private void OnSmartPartClosed(object sender, WorkspaceEventArgs e)
    {
      _migrationExpertConfigurationWorkspace.SmartPartClosed -= OnSmartPartClosed;
      WorkspaceManager.RemoveWorkspace(_migrationExpertConfigurationWorkspace, this);
    }

    private void RefreshMigrationConfiguration()
    {
      CommunicationWorkItem.UpdateMigrationConfiguration();
      State["PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationExpertConfigurationView.MigrationConfiguration"]
            = CommunicationWorkItem.MigrationConfiguration;
    }
  }
}
