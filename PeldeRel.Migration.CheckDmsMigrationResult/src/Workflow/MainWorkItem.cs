/*
 * Runs the migration check and decides which screen the main window shows. When the work item is
 * built, the waiting smart part becomes active. The run then probes the DMS and the migration
 * sources, loads the report into State, and makes either the summary part or the error part
 * active, announcing each change on the UI context that MainForm stored. Document lists and report
 * loading go to child work items that are fetched for one call and terminated right after. Expert
 * information lives in an SDI workspace that is reused until it is closed.
 */
using System;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Business;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Workflow;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Services;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Workflow
{
  // ReSharper disable once UnusedMember.Global
  public class MainWorkItem : UIWorkItem, IMainWorkItemHandler
  {
    # region ### members ###

    private ISmartPartManager _smartPartManager;
    private IDmsManager _dmsManager;
    private IMigrationComponentManager _migrationComponentManager;
    private ICheckMigrationManager _checkMigrationManager;
    private ISchedulerSettingsManager _schedulerSettingsManager;
    private IWorkItemManager _workItemManager;
    private IWorkspaceManager _workspaceManager;
    private ISmartPart _waitingSmartPart;
    private ISmartPart _summarySmartPart;
    private ISmartPart _expertInfosSmartPart;
    private IWorkspace _expertInfoWorkspace;

    # endregion

    # region ### constructors ###

    public MainWorkItem()
    {
      SupportsAsyncRun = true;
    }

    # endregion

    # region ### properties ###

    private ISmartPartManager SmartPartManager
    {
      get { return _smartPartManager ?? (_smartPartManager = Services.Get<ISmartPartManager>(true)); }
    }

    private IDmsManager DmsManager
    {
      get { return _dmsManager ?? (_dmsManager = Services.Get<IDmsManager>(true)); }
    }

    private IMigrationComponentManager MigrationComponentManager
    {
      get { return _migrationComponentManager ?? (_migrationComponentManager = Services.Get<IMigrationComponentManager>(true)); }
    }

    private ICheckMigrationManager CheckMigrationManager
    {
      get { return _checkMigrationManager ?? (_checkMigrationManager = Services.Get<ICheckMigrationManager>(true)); }
    }

    private ISchedulerSettingsManager SchedulerSettingsManager
    {
      get { return _schedulerSettingsManager ?? (_schedulerSettingsManager = Services.Get<ISchedulerSettingsManager>(true)); }
    }

    private IWorkItemManager WorkItemManager
    {
      get { return _workItemManager ?? (_workItemManager = Services.Get<IWorkItemManager>(true)); }
    }

    private IWorkspaceManager WorkspaceManager
    {
      get { return _workspaceManager ?? (_workspaceManager = Services.Get<IWorkspaceManager>(true)); }
    }

    /// <summary>
    /// The waiting and summary parts are created on first use and reused afterwards; the error part
    /// is looked up again on each use.
    /// </summary>
    private ISmartPart WaitingSmartPart
    {
      get { return _waitingSmartPart ?? (_waitingSmartPart = CreateWaitingSmartPart()); }
    }

    private ISmartPart SummarySmartPart
    {
      get { return _summarySmartPart ?? (_summarySmartPart = CreateSummarySmartPart()); }
    }

    private ISmartPart ExpertInfosSmartPart
    {
      get { return _expertInfosSmartPart ?? (_expertInfosSmartPart = CreateExpertInfosSmartPart()); }
    }

    /// <summary>
    /// MainForm reads this whenever ActiveSmartPartChanged fires; only this class sets it.
    /// </summary>
    public ISmartPart ActiveSmartPart { get; private set; }

    # endregion

    # region ### methods ###

    /// <summary>
    /// Missing documents and documents with missing revisions share one list work item and view;
    /// only the list taken from the report differs. The child is terminated as soon as its run call
    /// returns.
    /// </summary>
    public void ShowMissingDocuments(RemoteCheckMigrationReport checkMigrationReport)
    {
      Guard.ArgumentNotNull(checkMigrationReport, nameof(checkMigrationReport));

      var workItem = WorkItemManager.GetWorkItem<IShowMissingDocumentsWorkItem>(this);
      workItem.RunShowMissingDocuments(checkMigrationReport.NotExistingDocumentList);
      workItem.Terminate();
    }

    public void ShowDocumentsWithMissingRevisions(RemoteCheckMigrationRevisionsReport checkMigrationRevisionsReport)
    {
      Guard.ArgumentNotNull(checkMigrationRevisionsReport, nameof(checkMigrationRevisionsReport));

      var workItem = WorkItemManager.GetWorkItem<IShowMissingDocumentsWorkItem>(this);
      workItem.RunShowMissingDocuments(checkMigrationRevisionsReport.MissingRevisionsList);
      workItem.Terminate();
    }

    public void ShowExcludedDocuments(RemoteCheckMigrationReport checkMigrationReport)
    {
      // The null check on the report happens inside the child's run method. The cast below throws
      // InvalidCastException unless the returned object derives from WorkItem.
      var workItem = WorkItemManager.GetWorkItem<IShowExcludedDocumentsWorkItem>(this);
      workItem.RunShowExcludedDocuments(checkMigrationReport);
      ((WorkItem)workItem).Terminate();
    }

    /// <summary>
    /// Repeats the whole check on the calling thread with a new classic DB path. An open expert
    /// window is closed first; if none is open, the field is null and nothing is closed.
    /// </summary>
    public void Retry(string dmsClassicDbPath)
    {
      _expertInfoWorkspace?.Close(ExpertInfosSmartPart);
      // Normalised first, so server\share\dms becomes \\server\share\dms.mdf.
      CheckMigrationManager.DmsClassicDbPath = CorrectDataPath(dmsClassicDbPath);
      ExecuteMigrationCheck();
    }

    # endregion

    # region Overrides

    public override void OnBuiltUp(string id)
    {
      base.OnBuiltUp(id);
      ActiveSmartPart = WaitingSmartPart;
    }

    /// <summary>
    /// The check starts here rather than in OnBuiltUp, and its outcome reaches the form only
    /// through FireActiveSmartPartChanged.
    /// </summary>
    protected override void OnRunStartedAsync()
    {
      base.OnRunStartedAsync();
      ExecuteMigrationCheck();
    }

    # endregion

    # region Private Methods

    /// <summary>
    /// Checks in a fixed order, and the first step that fails picks the error type: the DMS must be
    /// reachable, then either its document actions XML or the migration database must exist, and
    /// only then is the report loaded. Example: the DMS is reachable, the XML is missing and the
    /// migration DB is down, which gives MigrationInfosNotAvailable without reading the report.
    /// </summary>
    private void ExecuteMigrationCheck()
    {
      if (!DmsManager.IsPeldeRelAvailable())
      {
        ActiveSmartPart = CreateErrorSmartPart(
          EnumMigrationCheck.PeldeRelIsNotAvailable);
      }
      else if (!DmsManager.DocumentActionsXmlExist() && !MigrationComponentManager.IsDbAvailable)
      {
        ActiveSmartPart = CreateErrorSmartPart(
          EnumMigrationCheck.MigrationInfosNotAvailable);
      }
      else
      {
        ActiveSmartPart = CheckMigrationResult() ? SummarySmartPart : CreateErrorSmartPart(
            EnumMigrationCheck.MigrationInfosNotAvailable);
      }

      // Send blocks until the handler has run on the UI context, so the form has switched screens
      // before this method returns.
      RootWorkItem.MainSynchronizationContext.Send( _ => FireActiveSmartPartChanged(), null);
    }

    /// <summary>
    /// Returns false when the report can't be obtained: either neither the classic DB nor the
    /// scheduler settings file is available, or revisions were requested and none came back. When
    /// both sources exist, the DB is used.
    /// </summary>
    private bool CheckMigrationResult()
    {
      if (!CheckMigrationManager.IsDmsClassicAvailable && !SchedulerSettingsManager.IsSchedulerSettingsFileAvailable)
      {
        return false;
      }

      RemoteCheckMigrationReport result = CheckMigrationManager.IsDmsClassicAvailable
        ? GetMigrationResultFromDb()
        : SchedulerSettingsManager.GetMigrationResult();

      // Kept in State for the smart parts of this work item; each check, including one from Retry,
      // overwrites it.
      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.CheckMigrationReport"] = result;

      // The switch is found anywhere in the full command line, in any letter case, so
      // /includerevisions and /IncludeRevisions both match.
      if (Environment.CommandLine.ToUpperInvariant().Contains("/INCLUDEREVISIONS"))
      {
        var revisionsResult = GetMigrationRevisionsResult();
        if (revisionsResult == null)
        {
          return false;
        }
        State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.CheckMigrationRevisionsReport"] = revisionsResult;
      }

      return true;
    }

    private RemoteCheckMigrationReport GetMigrationResultFromDb()
    {
      var workItem = WorkItemManager.GetWorkItem<ICheckMigrationResultFromDbWorkItem>(this);
      var result = workItem.RunGetMigrationResultFromDb();
      workItem.Terminate();
      return result;
    }

    private RemoteCheckMigrationRevisionsReport GetMigrationRevisionsResult()
    {
      var workItem = WorkItemManager.GetWorkItem<ICheckMigrationResultFromDbWorkItem>(this);
      var result = workItem.RunGetMigrationRevisionsResult();
      workItem.Terminate();
      return result;
    }

    private void FireActiveSmartPartChanged()
    {
      ActiveSmartPartChanged?.Invoke(this, EventArgs.Empty);
    }

    private ISmartPart CreateWaitingSmartPart()
    {
      return SmartPartManager.AddNewSmartPart(
        "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.WaitingSmartPart",
        "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.WaitingSmartPart",
        this);
    }

    private ISmartPart CreateSummarySmartPart()
    {
      return SmartPartManager.AddNewSmartPart("PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.SummarySmartPart", "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.SummarySmartPart", this);
    }

    private ISmartPart CreateErrorSmartPart(EnumMigrationCheck errorType)
    {
      // Set before the part is fetched, so a reused error part sees the current type; an existing
      // error part is returned rather than added again.
      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.ErrorType"] = errorType;
      return SmartPartManager.GetSmartPart("PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ErrorSmartPart", this) ??
        SmartPartManager.AddNewSmartPart("PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ErrorSmartPart", "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ErrorSmartPart", this);
    }

    private ISmartPart CreateExpertInfosSmartPart()
    {
      return SmartPartManager.AddNewSmartPart("PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ExpertInfos", "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ExpertInfos", this);
    }

    /// <summary>
    /// The workspace is created once and reused until its part is closed. The information is
    /// rebuilt on every call, so pressing the hotkey again refreshes the figures before the part is
    /// shown.
    /// </summary>
    public void ShowExpertInfos()
    {
      _expertInfoWorkspace = WorkspaceManager.GetWorkspace("PeldeRel.Migration.CheckDmsMigrationResult.Workspaces.ExpertInfos", this);
      if (_expertInfoWorkspace == null)
      {
        _expertInfoWorkspace = WorkspaceManager.AddNewWorkspace("PeldeRel.Migration.CheckDmsMigrationResult.Workspaces.ExpertInfos", "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);
        _expertInfoWorkspace.SmartPartClosed += OnExpertInfoSmartPartClosed;
      }
      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.ExpertInfos"] = GetExpertInfos();

      _expertInfoWorkspace.Show(ExpertInfosSmartPart);
    }

    /// <summary>
    /// Undoes the subscription and workspace set up in ShowExpertInfos and clears the field, so the
    /// next call builds a new workspace.
    /// </summary>
    private void OnExpertInfoSmartPartClosed(object sender, WorkspaceEventArgs e)
    {
      _expertInfoWorkspace.SmartPartClosed -= OnExpertInfoSmartPartClosed;
      WorkspaceManager.RemoveWorkspace(_expertInfoWorkspace, this);
      _expertInfoWorkspace = null;
    }

    /// <summary>
    /// Each flag asks its manager again, so the snapshot reflects the moment the hotkey is pressed.
    /// </summary>
    private ExpertInfos GetExpertInfos()
    {
      return new ExpertInfos
      {
        IsDmsClassicDbAvailable = CheckMigrationManager.IsDmsClassicAvailable,
        DmsClassicDbPath = CheckMigrationManager.DmsClassicDbPath,
        IsMigrationDbAvailable = MigrationComponentManager.IsDbAvailable,
        AreSchedulerSettingsAvailable = SchedulerSettingsManager.IsSchedulerSettingsFileAvailable,
        AreDocumentActionsAvailableInDmsDb = DmsManager.DocumentActionsXmlExist()
      };
    }

    /// <summary>
    /// Null or blank input comes back unchanged. A path without a root gets a UNC prefix, and a
    /// path without an extension gets .mdf: server\share\dms becomes \\server\share\dms.mdf,
    /// C:\data\dms becomes C:\data\dms.mdf, and C:\data\dms.ldf stays as it is.
    /// </summary>
    private static string CorrectDataPath(string databasePath)
    {
      if (string.IsNullOrWhiteSpace(databasePath))
      {
        return databasePath;
      }
      if (string.IsNullOrWhiteSpace(System.IO.Path.GetPathRoot(databasePath)))
      {
        databasePath = System.IO.Path.Combine(@"\\", databasePath);
      }
      if (!System.IO.Path.HasExtension(databasePath))
      {
        databasePath = System.IO.Path.ChangeExtension(databasePath, "mdf");
      }
      return databasePath;
    }

    /// <summary>
    /// Raised only through FireActiveSmartPartChanged on the UI context; MainForm subscribes to it.
    /// </summary>
    public event EventHandler ActiveSmartPartChanged;

    # endregion

  }
}
