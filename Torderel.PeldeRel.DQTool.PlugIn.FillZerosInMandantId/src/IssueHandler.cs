/*
 * Turns documents and receipts into value-correction issues: each item gets a default result from
 * the factory, is given a proposed MANDANT_ID padded to nine digits, and is stored under this
 * plug-in's id in the issue holder service. HandleGroups then asks that service to build groups
 * from what has been stored, so it belongs after the items are handled. Both services are fetched
 * from the work item's services on first use and cached in fields.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.Business
{
  internal class IssueHandler
  {
    private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
    private IDQToolDocumentResultFactory _documentResultFactory; 

    internal IssueHandler(WorkItem workItem)
    {
      WorkItem = workItem;
    }

    private WorkItem WorkItem { get; }

    private IDQToolIssueDocumentHolderService IssueDocumentHolderService
    {
      get
      {
        return _issueDocumentHolderService ?? (_issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());
      }
    }

    private IDQToolDocumentResultFactory DocumentResultFactory
    {
      get
      {
        return _documentResultFactory ?? (_documentResultFactory = WorkItem.Services.Get<IDQToolDocumentResultFactory>());
      }
    }

    /// <summary>
    /// Adds an issue for every document passed, without checking whether its client id is actually
    /// short.
    /// </summary>
    internal void HandleDocuments(IList<Document> documents, DocumentConfig config)
    {
      using (DmsRecorder.RecordScope(OpCodes.IssueHandlerModule.HandleDocuments))
      {
        foreach (var document in documents)
        {
          // The plug-in id is parsed from resources on every use; a non-numeric value would throw
          // a FormatException here.
          var documentResult = DocumentResultFactory.GetDefaultDocumentResult(config, document, int.Parse(Resources.PlugInId));

          ModifyDocumentResult(documentResult, document.ClientId);

          IssueDocumentHolderService.AddIssueDocument(int.Parse(Resources.PlugInId), documentResult);
        }
      }
    }

    /// <summary>
    /// Adds receipts to the issue holder service.
    /// </summary>
    /// <param name="receipts">List of receipts.</param>
    internal void HandleReceipts(IList<Receipt> receipts, DocumentConfig config)
    {
      using (DmsRecorder.RecordScope(OpCodes.IssueHandlerModule.HandleReceipts))
      {
        foreach (var receipt in receipts)
        {
          var documentResult = DocumentResultFactory.GetDefaultDocumentResult(config, receipt, int.Parse(Resources.PlugInId));
          ModifyDocumentResult(documentResult, receipt.ClientId);

          IssueDocumentHolderService.AddIssueDocument(int.Parse(Resources.PlugInId), documentResult);
        }
      }
    }

    /// <summary>
    /// Creates the issue groups from the existing issue documents and with the groups we can display groups in DQ Tool UI.
    /// </summary>
    internal void HandleGroups()
    {
      using (DmsRecorder.RecordScope(OpCodes.IssueHandlerModule.HandleGroups))
      {
        IssueDocumentHolderService.CreateIssueGroups(int.Parse(Resources.PlugInId));
      }
    }

    /// <summary>
    /// Mutates the result in place, so the caller stores the already-modified object.
    /// </summary>
    private void ModifyDocumentResult(DQToolDocumentResult document, string clientId)
    {
      using (DmsRecorder.RecordScope(OpCodes.IssueHandlerModule.ModifyDocumentResult))
      {
        document.Validation.ValidationType = DQToolValidationType.ValueCorrection;
        document.Validation.ProposedData.Add("MANDANT_ID", CreateCorrectClientId(clientId));
        // Tags the result with this plug-in's issue key alongside whatever keys the factory set.
        document.IssueKeys.Add("DQTool.PlugIn.FillZerosInMandantId");
      }
    }
    private string CreateCorrectClientId(string oldClientId)
    {
      using (DmsRecorder.RecordScope(OpCodes.IssueHandlerModule.CreateCorrectClientId))
      {
        // For example "12345" becomes "000012345"; an id of nine or more characters comes back
        // unchanged, and a null id throws a NullReferenceException.
        return oldClientId.PadLeft(9, '0');
      }
    }
  }
}
