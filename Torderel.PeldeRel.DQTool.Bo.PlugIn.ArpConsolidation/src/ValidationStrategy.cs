/*
 * Runs the consolidation check and owns the status reported to the host. Initialize records each
 * existing target table in the status. When the chamber table exists, Execute gathers area, folder
 * and register issues through DataAccess and IssueHandler, merges issues of the same document,
 * stores them and builds issue groups. DataAccess, IssueHandler and the status are created lazily
 * and kept, so every step and GetStatus share the same instances. Errors are added to the status
 * before they are thrown on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.Data;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation
{
  public class ValidationStrategy
  {
    private DQToolPlugInStatus _plugInStatus;
    private DataAccess _dataAccess;

    private Business.IssueHandler _issueHandler;

    private Framework.WorkItemModel.WorkItem WorkItem { get; }
    /// <summary>
    /// One status instance for the life of the strategy; archive setup entries, exceptions and the
    /// issue document queries all use it.
    /// </summary>
    private DQToolPlugInStatus PlugInStatus => _plugInStatus ?? (_plugInStatus = new DQToolPlugInStatus(Properties.Resources.PlugInId, 100000));

    private DataAccess DataAccess => _dataAccess ?? (_dataAccess = new DataAccess(WorkItem));

    private Business.IssueHandler IssueHandler => _issueHandler ?? (_issueHandler = new Business.IssueHandler(WorkItem));

    public ValidationStrategy(Framework.WorkItemModel.WorkItem workItem)
    {
      WorkItem = workItem;
    }

    internal void Initialize()
    {
      using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.Initialize, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
      {
        // Each call appends one setup entry per table found, so one call adds a single entry when
        // the chamber table exists and none otherwise.
        foreach (string tableName in GetExistingTables())
        {
          PlugInStatus.ArchiveSetup.Add(new DQToolArchivSetup(tableName));
        }
      }
    }

    internal DQToolPlugInStatus Execute()
    {
      using (var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.Execute, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
      {
        try
        {
          // Without the chamber table no issues are gathered, but issue groups are still created
          // below.
          if (GetExistingTables().Contains("I_KAMMER"))
          {
            var areaIssues = GetAreaIssues();
            var folderIssues = GetFolderIssues();
            var registerIssues = GetRegisterIssues();
            // Results are joined in area, folder, register order before merging, so a document
            // found by several checks reaches the merge as separate results; a null list from any
            // check makes Concat throw and lands in the general catch.
            var mergedIssues = MergeIssuesFromSameDocument(areaIssues.Concat(folderIssues).Concat(registerIssues).ToList());
            AddIssues(mergedIssues);
          }
          CreateIssueGroups();
        }
        catch (DQPlugInException e)
        {
          // Plug-in exceptions are recorded and rethrown unchanged, so they are not wrapped a
          // second time; HasErrors stays true on the shared status afterwards.
          PlugInStatus.PlugInExceptions.Add(e);
          PlugInStatus.HasErrors = true;
          throw;
        }
        catch (Exception e)
        {
          // Any other exception is recorded, logged and wrapped with the Exc00001 text, with the
          // original kept as the inner exception.
          PlugInStatus.PlugInExceptions.Add(e);
          PlugInStatus.HasErrors = true;
          DmsRecorder.RecordError(OpCodes.ValidationStrategyModule.Execute, e);
          throw new DQPlugInException(Properties.Resources.Exc00001, e);
        }
        // Reached only without an exception, so the traced return value is set only on success.
        scope.SetScopeReturnValue(PlugInStatus);
        return PlugInStatus;
      }
    }

    private IList<DQToolDocumentResult> GetAreaIssues()
    {
      using (var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.GetAreaIssues, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
      {
        // Loads the shared-layer areas, the candidate documents and a document config, then lets
        // IssueHandler compare them; the folder and register methods below follow the same steps.
        var arpAreas = DataAccess.GetAreasFromSharedLayer();
        var areaDocuments = DataAccess.GetAreaIssueDocuments(PlugInStatus);
        // The config is rebuilt from the DataModel.Document metadata on each call, and the folder
        // and register checks read the same type again.
        var areaConfig = new DataModel.DocumentConfig(DataAccess.ReadMetaType(typeof(DataModel.Document)), typeof(DataModel.Document));
        var areaDocumentResults = IssueHandler.GetAreaIssues(areaDocuments, areaConfig, arpAreas);
        // The null-conditional keeps tracing from failing when no list comes back, and only the
        // count is traced.
        scope.SetScopeReturnValue(areaDocumentResults?.Count);
        return areaDocumentResults;
      }
    }

    private IList<DQToolDocumentResult> GetFolderIssues()
    {
      using (var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.GetFolderIssues, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
      {
        var arpFolders = DataAccess.GetFoldersFromSharedLayer();
        var folderDocuments = DataAccess.GetFolderIssueDocuments(PlugInStatus);
        var folderConfig = new DataModel.DocumentConfig(DataAccess.ReadMetaType(typeof(DataModel.Document)), typeof(DataModel.Document));
        var folderDocumentResults = IssueHandler.GetFolderIssues(folderDocuments, folderConfig, arpFolders);
        scope.SetScopeReturnValue(folderDocumentResults?.Count);
        return folderDocumentResults;
      }
    }

    private IList<DQToolDocumentResult> GetRegisterIssues()
    {
      using (var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.GetRegisterIssues, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
      {
        var arpRegisters = DataAccess.GetRegistersFromSharedLayer();
        var registerDocuments = DataAccess.GetRegisterIssueDocuments(PlugInStatus);
        var registerConfig = new DataModel.DocumentConfig(DataAccess.ReadMetaType(typeof(DataModel.Document)), typeof(DataModel.Document));
        var registerDocumentResults = IssueHandler.GetRegisterIssues(registerDocuments, registerConfig, arpRegisters);
        scope.SetScopeReturnValue(registerDocumentResults?.Count);
        return registerDocumentResults;
      }
    }

    private IList<DQToolDocumentResult> MergeIssuesFromSameDocument(IList<DQToolDocumentResult> documentResults)
    {
      using (var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.MergeIssuesFromSameDocument, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
      {
        // IssueHandler does all the merging; this method only traces how many results remain.
        var mergedIssueDocumentResults = IssueHandler.MergeAutomaticValidatedIssues(documentResults);
        scope.SetScopeReturnValue(mergedIssueDocumentResults?.Count);
        return mergedIssueDocumentResults;
      }
    }

    private void AddIssues(IList<DQToolDocumentResult> documentResults)
    {
      using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.AddIssues, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
      {
        // Called only after merging, so it receives the combined results rather than the per-check
        // lists.
        IssueHandler.AddAutomaticValidatedIssues(documentResults);
      }
    }

    private void CreateIssueGroups()
    {
      using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.CreateIssueGroups, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
      {
        IssueHandler.CreateIssueGroups();
      }
    }

    public DQToolPlugInStatus GetStatus()
    {
      using (var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.GetStatus, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
      {
        // Returns the same instance Execute fills, so before Execute it holds only what Initialize
        // added.
        scope.SetScopeReturnValue(PlugInStatus);
        return PlugInStatus;
      }
    }

    private IList<string> GetExistingTables()
    {
      using (var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.GetExistingTables, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
      {
        // Asks the host's system manager on every call, so Initialize and Execute each check
        // again; the list holds the chamber table name or nothing.
        var systemManager = WorkItem.Services.Get<IDQToolSystemManager>();
        var tables = new List<string>();

        if (systemManager.ExistsTable("I_KAMMER"))
        {
          tables.Add("I_KAMMER");
        }

        scope.SetScopeReturnValue(tables);
        return tables;
      }
    }
  }
}
