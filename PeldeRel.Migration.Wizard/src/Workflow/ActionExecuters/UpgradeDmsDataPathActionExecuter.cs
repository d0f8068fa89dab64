/*
 * Upgrades the data path by running the external CreateDmsDataPath.exe tool. Execute stores the
 * parent as a UIWorkItem in WorkItem, and the lazy EnvironmentManager and MessageManager getters
 * resolve their services from it. WorkItem must therefore be set before either getter is used.
 * Without a successfully installed licence component, message DOK50012 is shown and nothing runs.
 * Otherwise the tool is started with the new path, and the call waits until it exits. On exit code
 * 0, message DOK50011 shows the path and the requirement checks run again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Environment;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class UpgradeDmsDataPathActionExecuter : ActionExecuterBase
  {
    private readonly UIWorkItem _uiWorkItem;
    /// <summary>
    /// Set at the start of Execute; both service getters read it.
    /// </summary>
    private UIWorkItem WorkItem { get; set; }
    private IEnvironmentManager _environmentManager;
    private IDmsMessageManager _messageManager;

    public UpgradeDmsDataPathActionExecuter(UIWorkItem uiWorkItem)
    {
      _uiWorkItem = uiWorkItem;
    }

    private IEnvironmentManager EnvironmentManager
    {
      get
      {
        // Cached after the first lookup, so later runs reuse the service taken from the first
        // Execute's work item.
        if (_environmentManager == null)
        {
          _environmentManager = WorkItem.Services.Get<IEnvironmentManager>();
        }

        return _environmentManager;
      }
    }

    private IDmsMessageManager MessageManager
    {
      get
      {
        if (_messageManager == null)
        {
          _messageManager = WorkItem.Services.Get<IDmsMessageManager>();
        }

        return _messageManager;
      }
    }

    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      WorkItem = parentWorkItem.As<UIWorkItem>();
      
      if (!CheckLicense())
      {
        MessageManager.Show(_uiWorkItem, "DOK50012");
        return;
      }

      StartProcess(parentWorkItem, parameter);
    }

    private void StartProcess(WorkItem parentWorkItem, object parameter)
    {
      // Create path to migration wizard
      IComponent migrationWizardComponent = EnvironmentManager.GetComponent("K0000264");
      string path = Path.Combine(migrationWizardComponent.ProgPath, "PeldeRel.Migration.Wizard.CreateDmsDataPath.exe");

      // Get new data path
      string dmsDataPath = (string)parameter;
      // Trailing backslashes are doubled because the path is wrapped in quotes. Under Windows
      // argument parsing, a single trailing backslash would escape the closing quote. Example:
      // C:\Data\ becomes C:\Data\\ and is parsed back as C:\Data\. A null parameter gives an empty
      // argument.
      string escapedDmsDataPath = Regex.Replace(dmsDataPath ?? string.Empty, @"(\\+)$", "$1$1");

      ProcessStartInfo info = new ProcessStartInfo
      {
        FileName = path,
        Arguments = "/UpgradeDataPath:\"" + escapedDmsDataPath + "\"",
        WorkingDirectory = migrationWizardComponent.ProgPath,
        UseShellExecute = true
      };

      // Start CreateDmsDataPath.exe
      Process process;
      // If the user cancels the launch (Win32Exception with ERROR_CANCELLED), the method returns
      // with no message and no recheck; other start failures are passed on to the caller.
      try
      {
        process = Process.Start(info);
      }
      catch (System.ComponentModel.Win32Exception e) when (e.NativeErrorCode == 1223)
      {
        return;
      }

      // With UseShellExecute, Process.Start can return null when no new process is started.
      using (process)
      if (process != null)
      {
        // Wait till process will be finished
        process.WaitForExit();

        // Any non-zero exit code ends silently, without the message or the recheck.
        if (process.ExitCode == 0)
        {
          MessageManager.Show(_uiWorkItem, "DOK50011", dmsDataPath);

          // Update requirements report
          var updateInspectionsActionExecuter = new UpdateInspectionsActionExecuter();
          updateInspectionsActionExecuter.Execute(parentWorkItem, null);
        }
      }

    }

    /// <summary>
    /// Returns true only when the component is found and reports a successful installation.
    /// </summary>
    private bool CheckLicense()
    {
      bool result = false;
      
      IComponent dmsSoftwareVaultComponent = EnvironmentManager.GetComponent("K0005300");
      if (dmsSoftwareVaultComponent != null && dmsSoftwareVaultComponent.IsSuccessfullyInstalled())
      {
        result = true;
      }

      return result;
    }
  }
}
