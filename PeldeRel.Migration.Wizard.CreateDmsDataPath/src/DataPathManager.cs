/*
 * Moves an installation's data into a new directory, or switches back to the standard directory,
 * running each step inside a wait dialog and reporting failures through the message manager and
 * tracer. CreateAndUpgradeDataPath runs CreateNewDataPath and then raises the functional level to
 * maximum. CreateNewDataPath switches to the standard path, detaches the databases, registers the
 * new directory, moves the contents, re-attaches the databases and syncs access rights.
 * UpgradeDataPath re-activates the standard path only when needed. Every service is resolved from
 * the work item on first use and then cached in its field.
 */
using System;
using System.IO;
using System.Linq;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Base.Interface.Workflow.Access;
using PeldeRel.Business;
using PeldeRel.Data;
using PeldeRel.ExtensionTypes;
using PeldeRel.FeatureToggle;
using PeldeRel.Presentation.WaitDialog;
using PeldeRel.Workflow;
using Torderel.ConfigDB;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.Exceptions;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.CreateDmsDataPath
{
  internal class DataPathManager
  {
    private ISystemManager _systemManager;

    public DataPathManager(UIWorkItem workItem)
    {
      WorkItem = workItem;
    }

    private UIWorkItem WorkItem { get; }
    /// <summary>
    /// Each of these properties calls Services.Get once and stores the result in its field, so
    /// later reads reuse the same instance.
    /// </summary>
    private IConfigDBManager ConfigDbManager => _configDbManager ?? (_configDbManager = WorkItem.Services.Get<IConfigDBManager>(true));
    private IConfigDBManager _configDbManager;
    private IWorkItemManager WorkItemManager => _workItemManager ?? (_workItemManager = WorkItem.Services.Get<IWorkItemManager>(true));
    private IWorkItemManager _workItemManager;
    private IDmsMessageManager MessageManager => _messageManager ?? (_messageManager = WorkItem.Services.Get<IDmsMessageManager>(true));
    private IDmsMessageManager _messageManager;

    private ISystemManager SystemManager => _systemManager ?? (_systemManager = WorkItem.Services.Get<ISystemManager>(true));

    private IConnectionController ConnectionController => _connectionController ?? (_connectionController = WorkItem.Services.Get<IConnectionController>(true));
    private IConnectionController _connectionController;

    /// <summary>
    /// Obtained through WorkItemManager on first access, so both public methods work on the same
    /// functional level work item.
    /// </summary>
    private IFunctionalLevelSettingsWorkItem FunctionalLevelSettingsWorkItem => _functionalLevelSettingsWorkItem ?? (_functionalLevelSettingsWorkItem = WorkItemManager.GetWorkItem<IFunctionalLevelSettingsWorkItem>(WorkItem));
    private IFunctionalLevelSettingsWorkItem _functionalLevelSettingsWorkItem;
    /// <summary>
    /// Set by the move helpers just before each move, so the IOException raised in
    /// CreateNewDataPath can name the item involved; it stays empty if no move started.
    /// </summary>
    private string _lastMovedFileOrDirectory = string.Empty;

    /// <summary>
    /// Returns true after the move and the level upgrade. On any non-system exception, including
    /// the IOException for a failed move, it shows DOK50008, traces and sends the exception, and
    /// returns false. System exceptions propagate to the caller.
    /// </summary>
    public bool CreateAndUpgradeDataPath(string dataPath)
    {
      try
      {
        CreateNewDataPath(dataPath);
        FunctionalLevelSettingsWorkItem.ShowWarningMessage = false;
        FunctionalLevelSettingsWorkItem.UpgradeToMaximum();

        return true;
      }
      catch (Exception excp) when (!excp.IsSystemException())
      {
        // If no visible standard directory exists, the message receives an empty path.
        var directory = GetAvailableStandardDirectory();
        var path = directory != null ? directory.Path : string.Empty;
        MessageManager.Show(WorkItem, "DOK50008", new object[] { path });

        var eti = new ExceptionTraceAndSendInformation
        {
          Exception = excp,
          Trigger = TriggerForSendingExceptionInformation.RootWorkitem,
          IncludeInformationNotToBeSent = false
        };

        Tracer.Error(TraceCategory.Name, excp);
        Tracer.ForceDefaultExceptionTraceAndSend(eti);

        return false;
      }

    }

    /// <summary>
    /// The wait dialog runs only when dataPath differs from the active path, compared
    /// case-insensitively. For example, with "D:\Dms\STANDARD" both passed and active, the path
    /// switch is skipped and only the feature check runs.
    /// </summary>
    public bool UpgradeDataPath(string dataPath)
    {
      try
      {
        if (!dataPath.Equals(SystemManager.ActiveDataPath, StringComparison.CurrentCultureIgnoreCase))
        {
          // The dialog has 4 manual steps; CurrentStep is raised before each of the three actions
          // and once more at the end.
          WorkItem.Services.Get<IWaitDialogManager>(true).RunAction<string>(
              "Datenpfad anlegen", "Datenpfad analysieren", false,
              ProgressStyle.Manual, false, 4,
              (dialog, parameters) =>
              {
                dialog.CurrentStep++;
                dialog.StatusText = "Standard-Datenpfad aktivieren";
                ActivateStandardDataPath();

                dialog.CurrentStep++;
                dialog.StatusText = "Funktionsumfang ermitteln";
                // Runs after the path switch, so the feature state is reset with the newly active
                // data path before IsActive is read below.
                Feature.Reset(WorkItem);

                dialog.CurrentStep++;
                dialog.StatusText = "BRV-Abgleich durchführen";
                UpdateAccessRights();

                dialog.CurrentStep++;
              }, string.Empty);
        }


        // The functional level is raised only while DmsInstallationStep2 is not active.
        if (!(bool)Feature.IsActive(DmsKnownFeature.DmsInstallationStep2))
        {
          FunctionalLevelSettingsWorkItem.ShowWarningMessage = false;
          FunctionalLevelSettingsWorkItem.UpgradeToMaximum();
        }

        return true;
      }
      catch (Exception excp) when (!excp.IsSystemException())
      {
        MessageManager.Show(WorkItem, "DOK50009");

        var eti = new ExceptionTraceAndSendInformation
        {
          Exception = excp,
          Trigger = TriggerForSendingExceptionInformation.RootWorkitem,
          IncludeInformationNotToBeSent = false
        };

        Tracer.Error(TraceCategory.Name, excp);
        Tracer.ForceDefaultExceptionTraceAndSend(eti);

        return false;
      }
    }

    /// <summary>
    /// Terminate is reached by casting to the concrete WorkItem class; the cast throws if the
    /// returned object is of another type.
    /// </summary>
    private void UpdateAccessRights()
    {
      var updateWorkItem = WorkItemManager.GetWorkItem<IUpdateAccessRightsWorkItem>(WorkItem);
      updateWorkItem.RunUpdateAccessRights();
      ((Torderel.Framework.WorkItemModel.WorkItem)updateWorkItem).Terminate();
    }

    /// <summary>
    /// The move result is checked only after the databases are prepared again and access rights are
    /// synced. A failed move therefore still re-attaches the databases before the IOException ends
    /// the dialog action.
    /// </summary>
    private void CreateNewDataPath(string dataPath)
    {
      WorkItem.Services.Get<IWaitDialogManager>(true).RunAction<string>(
          "Datenpfad anlegen", "Datenpfad analysieren", false,
          ProgressStyle.Manual, false, 6,
          (dialog, parameters) =>
          {

            // When the active path already ends with \STANDARD, activation is skipped, but the
            // step is still counted.
            if (!IsStandardDataPath())
            {
              dialog.StatusText = "Standard-Datenpfad aktivieren";
              ActivateStandardDataPath();
            }
            dialog.CurrentStep++;

            dialog.StatusText = "Datenbanken abhängen";
            ConnectionController.DetachDatabases();
            dialog.CurrentStep++;

            dialog.StatusText = "Neuen Datenpfad anlegen";
            // Registered under the same mandator and category that GetAvailableStandardDirectory
            // searches.
            ConfigDbManager.ConfigDB.CreateAvailableDirectory("K0005100", "DATA", dataPath, "Sicherung durch Umstellungsassistent");
            dialog.CurrentStep++;

            dialog.StatusText = "Inhalte in neuen Datenpfad verschieben";
            // The active path is the standard directory here, either because it already was or
            // because the step above activated it.
            var success = MovePathContents(SystemManager.ActiveDataPath, dataPath);
            dialog.CurrentStep++;

            dialog.StatusText = "Datenbanken anhängen";
            ConnectionController.PrepareDatabases();
            dialog.CurrentStep++;

            dialog.StatusText = "BRV-Abgleich durchführen";
            UpdateAccessRights();
            dialog.CurrentStep++;

            if (!success)
            {
              throw new IOException($"Es ist ein Fehler beim Verschieben der Inhalte aufgetreten. File/Directory: {_lastMovedFileOrDirectory}");
            }
          }, string.Empty);
    }

    /// <summary>
    /// Requires a visible standard directory, since the lookup result is used without a null check.
    /// ResetConnections follows the path change so that connections are rebuilt for the new active
    /// path.
    /// </summary>
    private void ActivateStandardDataPath()
    {
      var directory = GetAvailableStandardDirectory();
      directory.Activate();
      SystemManager.ActiveDataPath = directory.Path;
      ConnectionController.ResetConnections();
    }

    /// <summary>
    /// Directories are moved first, then files. On a non-system exception, the same helpers move
    /// everything back from target to source, skipping any items that already exist there, and the
    /// method returns false. An exception thrown during this move back escapes to the caller.
    /// </summary>
    private bool MovePathContents(string sourcePath, string targetPath)
    {
      try
      {
        MoveDirectories(sourcePath, targetPath);
        MoveFiles(sourcePath, targetPath);
        return true;
      }
      catch (Exception excp) when (!excp.IsSystemException())
      {
        Tracer.Error(TraceCategory.Name, excp);

        MoveDirectories(targetPath, sourcePath);
        MoveFiles(targetPath, sourcePath);

        return false;
      }
    }

    /// <summary>
    /// Only immediate subdirectories are handled. A folder named "import" is skipped in both
    /// directions and stays where it is.
    /// </summary>
    private void MoveDirectories(string sourcePath, string targetPath)
    {
      var sourceDirectories = Directory.GetDirectories(sourcePath);
      foreach (var directory in sourceDirectories)
      {
        // Takes the text after the last backslash, so "D:\Dms\STANDARD\Archive" yields "Archive".
        var directoryName = directory.Substring(directory.LastIndexOf('\\') + 1);
        if (directoryName.Equals("import", StringComparison.CurrentCultureIgnoreCase))
        {
          continue;
        }

        var targetDirectory = Path.Combine(targetPath, directoryName);
        try
        {
          MoveDirectory(directory, targetDirectory);
        }
        catch (Exception excp) when (!excp.IsSystemException() && Directory.Exists(targetDirectory))
        {
          // A partly moved directory is brought back together in its source before the exception
          // continues.
          MergeDirectoryBack(targetDirectory, directory);
          throw;
        }
      }
    }

    /// <summary>
    /// Moves the contents of movedPath back into originalPath. A file that still exists in
    /// originalPath is kept there and its copy in movedPath is deleted.
    /// </summary>
    private void MergeDirectoryBack(string movedPath, string originalPath)
    {
      Directory.CreateDirectory(originalPath);
      foreach (var file in Directory.GetFiles(movedPath))
      {
        var originalFile = Path.Combine(originalPath, Path.GetFileName(file));
        if (!File.Exists(originalFile))
        {
          File.Copy(file, originalFile);
        }
        File.Delete(file);
      }

      foreach (var subdirectory in Directory.GetDirectories(movedPath))
      {
        MergeDirectoryBack(subdirectory, Path.Combine(originalPath, Path.GetFileName(subdirectory)));
      }
      Directory.Delete(movedPath);
    }

    /// <summary>
    /// Copies and deletes each file, then recurses into subdirectories. If the target already
    /// exists, the whole subtree is left in the source.
    /// </summary>
    private void MoveDirectory(string sourcePath, string targetPath)
    {
      if (Directory.Exists(targetPath))
      {
        return;
      }

      _lastMovedFileOrDirectory = sourcePath;
      Directory.CreateDirectory(targetPath);
      var dirInfo = new DirectoryInfo(sourcePath);

      foreach (FileInfo file in dirInfo.GetFiles())
      {
        File.Copy(file.FullName, Path.Combine(targetPath, file.Name));
        File.Delete(file.FullName);
      }

      foreach (DirectoryInfo subdirInfo in dirInfo.GetDirectories())
      {
        MoveDirectory(subdirInfo.FullName, Path.Combine(targetPath, subdirInfo.Name));
      }
      // The delete is not recursive, so it throws an IOException if a nested directory was left
      // behind because its target already existed.
      Directory.Delete(sourcePath);
    }

    /// <summary>
    /// Handles top-level files only. A file whose name already exists in the target stays in the
    /// source.
    /// </summary>
    private void MoveFiles(string sourcePath, string dataPath)
    {
      var files = Directory.GetFiles(sourcePath);
      foreach (var file in files)
      {
        var newPath = Path.Combine(dataPath, Path.GetFileName(file));
        if (File.Exists(newPath))
        {
          continue;
        }

        _lastMovedFileOrDirectory = file;
        File.Move(file, newPath);
      }
    }

    /// <summary>
    /// Only the suffix is compared: "D:\Dms\STANDARD" matches, but a trailing backslash as in
    /// "D:\Dms\STANDARD\" does not.
    /// </summary>
    private bool IsStandardDataPath()
    {
      return SystemManager.ActiveDataPath.EndsWith(@"\STANDARD", StringComparison.CurrentCultureIgnoreCase);
    }

    private IConfigAvailableDirectory GetAvailableStandardDirectory()
    {
      const string infrastructuralMandatorGuid = "K0005100";
      const string category = "DATA";
      // Returns the first visible DATA directory of mandator K0005100 whose path ends with
      // \STANDARD, or null when none is found.
      return ConfigDbManager.ConfigDB.GetAvailableDirectories(infrastructuralMandatorGuid, category, AvailableDirectorySearchRange.All, AvailableDirectoryVisibility.Visible).FirstOrDefault(c => c.Path.EndsWith(@"\STANDARD", StringComparison.CurrentCultureIgnoreCase));
    }
  }
}
