/*
 * Switches automatic watching of the import folder (the PEA) on and off for the document tray.
 * ToggleFswState asks the PEA state manager whether watching runs and calls StopPea or StartPea.
 * StartPea checks the database version and that the first configured import folder exists, and
 * reports failures through ShowMessage. It then starts watching with the live user settings, the
 * tray database path and the copied file masks. CopyDocTraySettings snapshots the folder, options
 * and masks into the Current properties, and StopPea stops the folder held in that snapshot, so
 * the copy must run before stopping. Services are fetched lazily from the work item's services and
 * cached in the fields.
 */
using System;
using System.Linq;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.InfoModel;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.DocTray.Base.Interface;
using PeldeRel.Pea.Client.DocTray.Base.Interface.BusinessObject;
using PeldeRel.Pea.Client.DocTray.Base.Interface.Workflow;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using RealTimeTracing = Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Environment;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.WorkItemModel;
using IO = System.IO;

namespace PeldeRel.Pea.Client.DocTray.Base.Workflow
{
  /// <summary>
  /// Registered as a singleton, so every caller shares the settings snapshot and the cached
  /// services held below.
  /// </summary>
  [WorkItem(typeof(IDocTrayFileSystemWatcherWorkItem), Singleton = true)]
  public class DocTrayFileSystemWatcherWorkItem : WorkItem, IDocTrayFileSystemWatcherWorkItem
  {
    #region Variablen

    private IEnvironmentManager environmentManager;
    private IMessageManager messageManager;
    private IPeaStateManager peaStateManager;
    private IImportFolderManager importFolderManager;
    private IDocTraySettingsManager docTraySettingsManager;
    private string docTrayDataPath;
    private IDocTrayApplicationUser docTrayApplicationUser;
    /// <summary>
    /// File masks of the first import folder, set only by CopyDocTraySettings; null until then, and
    /// a folder without masks leaves the previous value in place.
    /// </summary>
    private string[] fileMasks;

    #endregion

    #region IDocTrayFileSystemWatcherWorkItem

    /// <summary>
    /// Set to true when a start or stop begins; this class clears it only on StartPea's failure
    /// paths, so any other reset is up to the caller.
    /// </summary>
    public bool IsPeaChanging { get; set; }

    /// <summary>
    /// Gibt den aktuell im ODC4 eingestellten ImportordnerPfad zurück.
    /// </summary>
    public string CurrentImportFolder { get; private set; }

    /// <summary>
    /// Gibt die im DOC4 für die PEA eingestellte AutoCreateContainer-Option zurück.
    /// </summary>
    public bool CurrentAutoCreateContainer { get; private set; }

    /// <summary>
    /// Gibt die im DOC4 für die PEA eingestellte SplitImportFiles-Option zurück.
    /// </summary>
    public bool? CurrentSplitImportFiles { get; private set; }

    /// <summary>
    /// Gibt den im ODC4 eingestellten ImportordnerPfad zurück.
    /// </summary>
    public string ImportFolder
    {
      get
      {
        // Only the first folder's path is returned, and only if the whole list passes
        // ContainsValidPath; an empty string means no usable folder.
        var importFolders = this.ImportFolderManager.ImportFolders;

        // Covers both a null list and an empty one.
        if (importFolders is not { Count: > 0 })
        {
          return string.Empty;
        }

        if (!this.ImportFolderManager.ContainsValidPath(importFolders))
        {
          return string.Empty;
        }

        return importFolders[0].Path;
      }
    }

    /// <summary>
    /// Startet die PEA.
    /// </summary>
    public void StartPea()
    {
      using (Tracer.TraceMethod())
      {
        // Marked before the checks; each failure path below clears it again, since no start
        // follows.
        this.IsPeaChanging = true;
        if (!this.PeaStateManager.IsDbVersionOk())
        {
          this.ShowMessage("PeldeRel.Pea.Client.Base.Messages.PEA00009");
          this.IsPeaChanging = false;
          return;
        }
        // ImportFolder is re-read on every use, so the existence test and the start each get fresh
        // values from the folder manager.
        if (string.IsNullOrEmpty(this.ImportFolder) || !IO.Directory.Exists(this.ImportFolder))
        {
          this.ShowMessage("PeldeRel.Pea.Client.Base.Messages.PEA00010");
          this.IsPeaChanging = false;
          return;
        }
        // Uses the live settings, not the Current snapshot; a missing SplitImportFiles value
        // counts as true, and fileMasks is null unless CopyDocTraySettings found masks.
        this.PeaStateManager.StartPea(this.ImportFolder, this.DocTrayDataPath, this.DocTraySettingsManager.UserSettings.AutoCreateContainer, this.DocTrayApplicationUser.UserAccountIdentifier, this.DocTraySettingsManager.UserSettings.SplitImportFiles.GetValueOrDefault(true), this.fileMasks);
      }
    }

    /// <summary>
    /// Stoppt die PEA.
    /// </summary>
    public void StopPea()
    {
      using (Tracer.TraceMethod())
      {
        this.IsPeaChanging = true;
        // Passes the folder recorded by CopyDocTraySettings, not one changed in the settings
        // since; it is null if no copy was ever made.
        this.PeaStateManager.StopPea(this.CurrentImportFolder);
      }
    }

    /// <summary>
    /// Schaltet den FSW um.
    /// </summary>
    public void ToggleFswState()
    {
      using (Tracer.TraceMethod())
      {
        // The running state reported by the state manager decides the direction; the trace event
        // names the new state before the switch happens.
        if (this.PeaStateManager.IsPeaRunning)
        {
          RealTimeTracing.TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.Actions.FileSystemWatcher.Disabled");
          this.StopPea();
        }
        else
        {
          RealTimeTracing.TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.Actions.FileSystemWatcher.Enabled");
          this.StartPea();
        }
      }
    }

    /// <summary>
    /// Kopiert die Benutzereinstellungen des DocTray in zusätzliche Felder, 
    /// da der Benutzer noch im DocTray die Einstellungen ändern kann, bevor die PEA aktiv wird.
    /// </summary>
    public void CopyDocTraySettings()
    {
      using (Tracer.TraceMethod())
      {
        var userSettings = this.DocTraySettingsManager.UserSettings;
        this.CurrentAutoCreateContainer = userSettings.AutoCreateContainer;
        // Reading ImportFolder here also fills importFolderManager through its property, which the
        // check below reads directly as a field; moving this line after the check would leave the
        // field null on the first call.
        this.CurrentImportFolder = this.ImportFolder;
        this.CurrentSplitImportFiles = userSettings.SplitImportFiles;

        // Masks are copied only when the first folder exists and has at least one; otherwise the
        // previous masks remain.
        if (this.importFolderManager.ImportFolders is { Count: > 0 } && this.importFolderManager.ImportFolders[0] is not null && this.importFolderManager.ImportFolders[0].FileMasks is not null &&
            this.importFolderManager.ImportFolders[0].FileMasks.Any())
        {
          this.fileMasks = this.importFolderManager.ImportFolders[0].FileMasks;
        }
      }
    }

    #endregion IDocTrayFileSystemWatcherWorkItem

    #region Eigenschaften

    private IEnvironmentManager EnvironmentManager
    {
      get { return this.environmentManager ?? (this.environmentManager = this.Services.Get<IEnvironmentManager>(true)); }
    }

    private IMessageManager MessageManager
    {
      get { return this.messageManager ?? (this.messageManager = this.Services.Get<IMessageManager>(true)); }
    }

    private IPeaStateManager PeaStateManager
    {
      get { return this.peaStateManager ?? (this.peaStateManager = this.Services.Get<IPeaStateManager>(true)); }
    }

    private IDocTraySettingsManager DocTraySettingsManager
    {
      get { return this.docTraySettingsManager ?? (this.docTraySettingsManager = this.Services.Get<IDocTraySettingsManager>(true)); }
    }

    private IImportFolderManager ImportFolderManager
    {
      get { return this.importFolderManager ?? (this.importFolderManager = this.Services.Get<IImportFolderManager>(true)); }
    }

    private string DocTrayDataPath
    {
      get
      {
        // Built once from the component's active data path plus the tray database file name, then
        // cached; TrayDocumentManager passes the same component id and file name to the analysis.
        if (this.docTrayDataPath == null)
        {
          IComponent component = this.EnvironmentManager.GetComponent("K0005210");
          this.docTrayDataPath = IO.Path.Combine(component.ActiveDataPathData, "DOCTRAY.MDF");
        }
        return this.docTrayDataPath;
      }
    }

    private IDocTrayApplicationUser DocTrayApplicationUser
    {
      get { return this.docTrayApplicationUser ?? (this.docTrayApplicationUser = this.Services.Get<IDocTrayApplicationUser>()); }
    }

    #endregion

    #region Event

    [EventPublication(Interface.EventTopics.ShowMessage)]
    public event EventHandler<DataEventArgs<string>> ShowMessageEvent;

    /// <summary>
    /// Raises the message id on the event broker topic; without a subscriber nothing is shown.
    /// </summary>
    public void ShowMessage(string messageId)
    {
      if (this.ShowMessageEvent != null)
      {
        this.ShowMessageEvent(this, new DataEventArgs<string>(messageId));
      }
    }

    /// <summary>
    /// This class also subscribes to its own topic with the user-interface thread option, so a
    /// message raised from any thread is shown by MessageManager on the UI thread.
    /// </summary>
    [EventSubscription(Interface.EventTopics.ShowMessage, ThreadOption.UserInterface)]
    public void OnShowMessage(object sender, DataEventArgs<string> e)
    {
      this.MessageManager.Show(e.Data);
    }

    #endregion
  }
}
