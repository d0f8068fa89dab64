/*
 * Runs three completed-by checks over one document table for the current package and registers
 * each hit as an issue document with the issue document holder. Each check reads its rows through
 * ErledigerDataAccess; ExistsDocument then returns the result already held for that XXSYSID and
 * table, or maps a new one. The check sets the incorrect field, a validation type, an error text
 * and an issue key on that result. The PlugInStatus given to the constructor fixes the package
 * window for every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.DataAccess;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.OpCodes;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.Business;

public class ErledigerManager
{
    private ErledigerDataAccess _dataAccess;

    private ErledigerDataAccess DataAccess => _dataAccess ?? (_dataAccess = new ErledigerDataAccess(WorkItem));

    private WorkItem WorkItem { get; }
    private DQToolPlugInStatus PlugInStatus { get; }

    private IDQToolIssueDocumentHolderService _issueDocumentHolderService;

    private IDQToolIssueDocumentHolderService IssueDocumentHolder => _issueDocumentHolderService ??
                                                                     (_issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());
        
    public ErledigerManager(WorkItem workItem, DQToolPlugInStatus status)
    {
        WorkItem = workItem;
        PlugInStatus = status;
    }

    /// <summary>
    /// Marks documents whose completed-by name is shared by several users. Here the result is
    /// handed to the holder whether or not it already existed. An ExistsDocument failure is not
    /// wrapped, because that call sits outside the try.
    /// </summary>
    internal void ExecuteErledigerSzenarioOne(string tableName)
    {
        using (DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerManagerModule.ExecuteErledigerSzenarioOne, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            IList<IDictionary<string, string>> readResult = DataAccess.ReadErledigerSzenarioOne(tableName, PlugInStatus);
            foreach (IDictionary<string, string> entry in readResult)
            {
                DQToolDocumentResult result = this.ExistsDocument(entry, tableName, out var exists);
                try
                {
                    // The query always returns Anzahl, so this guard only skips rows whose count
                    // cannot be parsed as an int.
                    if (entry.ContainsKey("Anzahl") && int.TryParse(entry["Anzahl"], out int anzahl))
                    {
                        this.AddIncorrectFields(result, entry);
                        result.Validation.ValidationType = DQToolValidationType.NOT_CORRECTABLE;
                        result.Validation.ErrorText = "Der Erlediger '" + entry["ERLEDIGUNG_BEZ"] + "' ist mehrfach in der Benutzerverwaltung enthalten";
                        result.IssueKeys.Add(string.Format(Resources.IssueKeyWrongErlediger, "BEZ ist nicht aktuell"));

                        IssueDocumentHolder.AddIssueDocument(int.Parse(Resources.PlugInId), result);
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(ErledigerManagerModule.ExecuteErledigerSzenarioOne, ex);
                    throw new DQPlugInException(@"Erlediger-Szenario 1 kann nicht ausgeführt werden", ex);
                }
            }
        }
    }

    /// <summary>
    /// Marks documents with an empty, NULL or '0' completed-by name.
    /// </summary>
    internal void ExecuteErledigerSzenarioFour(string tableName)
    {
        using (DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerManagerModule.ExecutErledigerSzenarioFour, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            IList<IDictionary<string, string>> readResult = DataAccess.ReadErledigerBezEmpty(tableName, PlugInStatus);
            foreach (IDictionary<string, string> entry in readResult)
            {
                try
                {
                    DQToolDocumentResult result = this.ExistsDocument(entry, tableName, out var exists);
                    AddIncorrectFields(result, entry);
                    // ErrorText and ValidationType are overwritten, so when one document fails
                    // several checks the last check to run sets them. IssueKeys collect one entry
                    // per check.
                    result.Validation.ValidationType = DQToolValidationType.NOT_CORRECTABLE;
                    result.Validation.ErrorText = "Erlediger ist leer";
                    result.IssueKeys.Add(string.Format(Resources.IssueKeyWrongErlediger, "BEZ leer"));

                    // Only newly mapped results are registered. For a document already held, the
                    // returned result still gets the field, type, text and key set above.
                    if (!exists)
                    {
                        IssueDocumentHolder.AddIssueDocument(int.Parse(Resources.PlugInId), result);
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(ErledigerManagerModule.ExecutErledigerSzenarioFour, ex);
                    throw new DQPlugInException(@"Erlediger-Szenario 4 kann nicht ausgeführt werden", ex);
                }
            }
        }
    }

    /// <summary>
    /// Marks documents whose completed-by name matches no user-schema long name; registration
    /// follows the same rule as scenario four.
    /// </summary>
    public void ExecuteErledigerNotInXsUsrSchema(string tableName)
    {
        using (DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerManagerModule.ExecuteErledigerNotInXsUsrSchema, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            IList<IDictionary<string, string>> readResult = DataAccess.ReadErledigerNotInXsUsrSchema(tableName, PlugInStatus);
            foreach (IDictionary<string, string> entry in readResult)
            {
                try
                {
                    DQToolDocumentResult result = this.ExistsDocument(entry, tableName, out var exists);
                    this.AddIncorrectFields(result, entry);
                    result.Validation.ValidationType = DQToolValidationType.NOT_CORRECTABLE;
                    result.Validation.ErrorText = "Erlediger '" + entry["ERLEDIGUNG_BEZ"] + "' ist nicht in der Benutzerverwaltung enthalten";
                    result.IssueKeys.Add(string.Format(Resources.IssueKeyWrongErlediger, "BEZ nicht vorhanden"));

                    if (!exists)
                    {
                        IssueDocumentHolder.AddIssueDocument(int.Parse(Resources.PlugInId), result);
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(ErledigerManagerModule.ExecuteErledigerNotInXsUsrSchema, ex);
                    throw new DQPlugInException(@"ErledigerNotInXsUsrSchema kann nicht ausgeführt werden", ex);
                }
            }
        }
    }

    /// <summary>
    /// Proposes a correction only when exactly one candidate is given. Example: {"123": "X"}
    /// proposes ERLEDIGUNG_PNR 123, proposes ERLEDIGUNG_BEZ X only if userInXsuserSchemaList is
    /// empty, and marks the result CORRECTABLE. Zero or two candidates mark it NOT_CORRECTABLE and
    /// propose nothing.
    /// </summary>
    private void SetProposedDataForPnrSplit(
        IDictionary<string, string> pnrSplitInXsuserSchemaList,
        IDictionary<string, string> userInXsuserSchemaList,
        DQToolDocumentResult documentResult)
    {
        if (pnrSplitInXsuserSchemaList.Count == 1)
        {
            var erledigung = pnrSplitInXsuserSchemaList.FirstOrDefault();
            this.SetProposedData(documentResult, @"ERLEDIGUNG_PNR", erledigung.Key);

            if (userInXsuserSchemaList.Count == 0)
            {
                this.SetProposedData(documentResult, @"ERLEDIGUNG_BEZ", erledigung.Value);
            }

            documentResult.Validation.ValidationType = DQToolValidationType.CORRECTABLE;
        }
        else
        {
            documentResult.Validation.ValidationType = DQToolValidationType.NOT_CORRECTABLE;
        }
    }

    /// <summary>
    /// Inserts or overwrites, so the latest value for a field wins.
    /// </summary>
    private void SetProposedData(DQToolDocumentResult documentResult, string feld, string value)
    {
        if (documentResult.Validation.ProposedData.ContainsKey(feld))
        {
            documentResult.Validation.ProposedData[feld] = value;
        }
        else
        {
            documentResult.Validation.ProposedData.Add(feld, value);
        }
    }

    /// <summary>
    /// Copies DDCNAME, XHDOC and UNIQUE_DOK_ID when present and sets the plug-in id from Resources.
    /// DOKU_NR must be present as a key; a value that is not an int gives document number 0.
    /// </summary>
    private DQToolDocumentResult MapStandardFields(IDictionary<string, string> issueDocument, string tableName)
    {
        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerManagerModule.MapStandardFields, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            DQToolDocumentResult result = new DQToolDocumentResult();
            if (issueDocument.ContainsKey("DDCNAME"))
            {
                result.DDCName = issueDocument["DDCNAME"];
            }

            if (issueDocument.ContainsKey("XHDOC"))
            {
                result.XHDoc = issueDocument["XHDOC"];
            }

            if (issueDocument.ContainsKey("UNIQUE_DOK_ID"))
            {
                result.UniqueDocId = issueDocument["UNIQUE_DOK_ID"];
            }

            Int32.TryParse(issueDocument["DOKU_NR"], out int dokuid);
            result.DocumentNumber = dokuid;

            result.PlugInId = int.Parse(Resources.PlugInId);

            // XXSYSID is required and must parse as an int; otherwise the mapping throws.
            if (issueDocument.ContainsKey("XXSYSID"))
            {
                result.XXSysId = int.Parse(issueDocument["XXSYSID"]);
            }
            else
            {
                throw new DQPlugInException($"Document '{result.DocumentNumber}' has no xxsysid");
            }

            recorderScope.SetScopeReturnValue(result);
            return result;
        }
    }

    /// <summary>
    /// Adds ERLEDIGUNG_BEZ as incorrect data at most once per result, so a later check on the same
    /// document keeps the value recorded first. The manual cleansing drop-down shows the
    /// ERLEDIGUNG_BEZ column.
    /// </summary>
    private void AddIncorrectFields(DQToolDocumentResult result, IDictionary<string, string> issues)
    {
        const string colErledigung = @"ERLEDIGUNG_BEZ";
        if (issues.ContainsKey(colErledigung) && !result.Validation.IncorrectData.ContainsKey(colErledigung))
        {
            var erledigung = DQToolPropertyItem.CreatePropertyItem(@"Erlediger", issues[colErledigung], true, DQToolPreallocationMode.NONE, true, 1, true, true, false);
            erledigung.VisibleColumnsInManualCleansingDropDown.Add(colErledigung);
            result.Validation.IncorrectData.Add(colErledigung, erledigung);
        }
    }

    /// <summary>
    /// Looks up the holder with a key built from XXSYSID and tableName. A held result is returned
    /// with exists set to true. Otherwise a new result is mapped from the row with a fresh
    /// DQToolValidationItem and exists set to false; it is not registered here.
    /// </summary>
    private DQToolDocumentResult ExistsDocument(IDictionary<string, string> issueDocument, string tableName, out bool exists)
    {
        var key = this.IssueDocumentHolder.CreateDocumentKey(issueDocument["XXSYSID"], tableName);
        DQToolDocumentResult result;
        if (this.IssueDocumentHolder.ExistsDocument(int.Parse(Resources.PlugInId), key))
        {
            result = this.IssueDocumentHolder.GetDocumentResult(int.Parse(Resources.PlugInId), key);
            exists = true;
        }
        else
        {
            result = this.MapStandardFields(issueDocument, tableName);
            result.Validation = new DQToolValidationItem();
            exists = false;
        }

        return result;
    }
}
