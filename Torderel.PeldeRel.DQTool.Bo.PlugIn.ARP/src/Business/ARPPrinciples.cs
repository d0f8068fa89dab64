/*
 * Checks each archived document from the query results for filing-place errors and records it with
 * the data-quality tool's issue holder service, keyed by system id and DDC name under this
 * plug-in's id. FindIssue drives the work: for each result it builds editable area, folder and
 * register fields, then either merges them into an existing document result or creates a new one
 * with a readable error text. Every touched result is given
 * ARPProposedDataProvider.ProvideProposedData as its callback for turning the user's choices into
 * proposed values. CreateIssueGroups then asks the holder service to group the recorded documents
 * under the same plug-in id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Helper;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Business
{
    /// <summary>
    /// Turns query results into issue documents held by the holder service; the query list and
    /// proposed data provider are fixed at construction.
    /// </summary>
    public class ARPPrinciples
    {
        private IList<ArpQueryResult> QueryResult { get; }

        private WorkItem WorkItem { get; }

        private IDQToolIssueDocumentHolderService _dqToolIssueDocumentHolderService;
        /// <summary>
        /// Resolved from the work item's services on first use and cached in the backing field, so
        /// the work item must already provide the service when a document is first handled.
        /// </summary>
        private IDQToolIssueDocumentHolderService DQToolIssueDocumentHolderService =>
            _dqToolIssueDocumentHolderService ??
            (_dqToolIssueDocumentHolderService =
                WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());

        private ARPSharedLayerAccess SharedLayerAccess { get; }

        private ARPProposedDataProvider ProposedDataProvider { get; }

        public ARPPrinciples(ARPSharedLayerAccess sharedLayerAccessItem,
            IList<ArpQueryResult> queryResult, ARPProposedDataProvider proposedDataProvider, WorkItem workItem)
        {
            SharedLayerAccess = sharedLayerAccessItem;
            QueryResult = queryResult;
            WorkItem = workItem;
            ProposedDataProvider = proposedDataProvider;
        }

        public void FindIssue()
        {
            // Every document uses its own Issue as the issue key, preallocates the area field
            // fully and is rated IdenticalExists.
            using (DmsRecorder.RecordScope(Reasons.Technical, ARPPrinciplesModule.FindIssues))
            {
                foreach (var issueDocument in QueryResult)
                {
                    HandleIssueDocument(issueDocument, CreateIncorrectData(issueDocument,
                        DQToolPreallocationMode.Full), issueDocument.Issue, DQToolValidationType.IdenticalExists);
                }
            }
        }

        public void CreateIssueGroups()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ARPPrinciplesModule.CreateIssueGroups))
            {
                // Int32.Parse throws if Resources.PlugInId is not an integer; the same parsed id
                // is used wherever documents are added or looked up.
                DQToolIssueDocumentHolderService.CreateIssueGroups(Int32.Parse(Resources.PlugInId));
            }
        }

        private bool ExistsDocumentResult(ArpQueryResult issueDocument)
        {
            using (var arpRecord = DmsRecorder.RecordScope(Reasons.Technical, ARPPrinciplesModule.ExistsDocumentResult))
            {
                // The document key combines the system id as text with the DDC name, so two
                // results with the same pair count as one document.
                bool result = DQToolIssueDocumentHolderService.ExistsDocument(Int32.Parse(Resources.PlugInId),
                    DQToolIssueDocumentHolderService.CreateDocumentKey(issueDocument.XXSysId.ToString(),
                        issueDocument.DdcName));
                arpRecord.SetScopeReturnValue(result);
                return result;
            }
        }

        private DQToolDocumentResult GetDocumentResult(ArpQueryResult issueDocument)
        {
            using (var arpRecord = DmsRecorder.RecordScope(Reasons.Technical, ARPPrinciplesModule.GetDocumentResult))
            {
                var result = DQToolIssueDocumentHolderService.GetDocumentResult(Int32.Parse(Resources.PlugInId),
                    DQToolIssueDocumentHolderService.CreateDocumentKey(issueDocument.XXSysId.ToString(),
                        issueDocument.DdcName));
                arpRecord.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Merges an issue into the holder's document result or creates that result; a document can
        /// therefore carry several issue keys but appears only once.
        /// </summary>
        private void HandleIssueDocument(ArpQueryResult issueDocument, IDictionary<string, DQToolPropertyItem> incorrectData,
            string issueKey, DQToolValidationType type)
        {
            using (DmsRecorder.RecordScope(Reasons.Technical,
                ARPPrinciplesModule.HandleIssueDocument,
                $"{issueDocument.DokuNr}: {issueKey} {type}"))
            {
                DQToolDocumentResult docResult;
                if (ExistsDocumentResult(issueDocument))
                {
                    docResult = GetDocumentResult(issueDocument);
                    // An issue key already on the document is skipped entirely, so repeating a
                    // query result adds no data and leaves the validation type unchanged.
                    if (!docResult.IssueKeys.Contains(issueKey))
                    {
                        foreach (var item in incorrectData)
                        {
                            // Fields already on the document keep their first values; only new
                            // keys are added.
                            if (!docResult.Validation.IncorrectData.ContainsKey(item.Key))
                                docResult.Validation.IncorrectData.Add(item.Key, item.Value);
                        }

                        docResult.IssueKeys.Add(issueKey);
                        // The validation type only ever rises, so the most severe type seen across
                        // all the document's issues is kept.
                        if (docResult.Validation.ValidationType < type)
                            docResult.Validation.ValidationType = type;
                    }
                }
                else
                {
                    // The error text is built only here, from the first issue that creates the
                    // document, and is not rebuilt when later issues are merged.
                    var validationItem = DQToolValidationItem.CreateNewDQToolValidationItem(
                        GetErrorText(issueDocument), type);
                    foreach (var item in incorrectData)
                    {
                        validationItem.IncorrectData.Add(item.Key, item.Value);
                    }

                    docResult = DQToolDocumentResult.CreateNewDocumentResult(issueDocument.XXSysId,
                        issueDocument.XHDoc, issueDocument.DdcName, issueDocument.UniqueDocId,
                        false, validationItem,
                        Int32.Parse(Resources.PlugInId), issueKey);
                    docResult.DocumentNumber = issueDocument.DokuNr;
                    DQToolIssueDocumentHolderService.AddIssueDocument(Int32.Parse(Resources.PlugInId),
                        docResult);
                }

                // Set on every pass, including the skip branch, so every handled document ends
                // with this provider's callback.
                docResult.Validation.ProposedDataProvider = ProposedDataProvider.ProvideProposedData;
            }
        }

        /// <summary>
        /// Builds one sentence for area, folder and register errors, then appends at most one
        /// sentence for link errors.
        /// </summary>
        private static string GetErrorText(ArpQueryResult queryResult)
        {
            StringBuilder errorText = new StringBuilder();
            var arpIssueBit = (queryResult.IssueBits & ArpQueryResult.IssueBit.ArpError);
            var arpLinkIssueBit = (queryResult.IssueBits & ArpQueryResult.IssueBit.LinkError);
            if (arpIssueBit > 0)
            {
                int count = 0;
                // Only bits 1, 2 and 4 of the masked ArpError value are tested, in that order, so
                // a case matches only when its flag equals one of those values.
                for (uint iBit = 1; iBit <= 4; iBit <<= 1)
                {
                    switch ((ArpQueryResult.IssueBit) ((uint) arpIssueBit & iBit))
                    {
                        case ArpQueryResult.IssueBit.RangeError:
                            count++;
                            if (errorText.Length > 0)
                                errorText.Append(", ");
                            errorText.Append(string.Format(Resources.DocumentErrorBereich, queryResult.BereichBez));
                            break;
                        case ArpQueryResult.IssueBit.FolderError:
                            count++;
                            if (errorText.Length > 0)
                                errorText.Append(", ");
                            errorText.Append(string.Format(Resources.DocumentErrorOrdner, queryResult.OrdnerBez));
                            break;
                        case ArpQueryResult.IssueBit.RegisterError:
                            count++;
                            if (errorText.Length > 0)
                                errorText.Append(", ");
                            errorText.Append(string.Format(Resources.DocumentErrorRegister, queryResult.RegisterBez));
                            break;
                    }
                }

                // The count picks the wording: one error uses the singular prologue and epilogue,
                // two or three use the plural ones. With area and folder errors, for example,
                // count is 2 and the middle reads "area text, folder text" between the plural
                // parts.
                var tempString = string.Format("{0} {1} {2}",
                    (count == 1) ? Resources.DocumentErrorPrologueOne : Resources.DocumentErrorPrologueMany,
                    errorText, (count == 1) ? Resources.DocumentErrorEpilogueOne : Resources.DocumentErrorEpilogueMany);
                errorText.Clear();
                errorText.Append(tempString);
            }

            // Only the LinkError-masked bits are tested, and the else-if chain appends at most one
            // link sentence, with the full LinkError check taking precedence. Without area, folder
            // or register errors, the result starts with the leading space.
            if ((arpLinkIssueBit & ArpQueryResult.IssueBit.LinkError) == ArpQueryResult.IssueBit.LinkError)
                errorText.Append(" " +
                    string.Format(Resources.DocumentErrorOrdnerRegisterLink, queryResult.RegisterBez,
                        queryResult.OrdnerBez,
                        queryResult.BereichBez));
            else if ((arpLinkIssueBit & ArpQueryResult.IssueBit.FolderLinkError) == ArpQueryResult.IssueBit.FolderLinkError)
                errorText.Append(" " +
                    string.Format(Resources.DocumentErrorOrdnerLink, queryResult.OrdnerBez,
                        queryResult.BereichBez));
            else if ((arpLinkIssueBit & ArpQueryResult.IssueBit.RegisterLinkError) == ArpQueryResult.IssueBit.RegisterLinkError)
                errorText.Append(" " +
                    string.Format(Resources.DocumentErrorRegisterLink, queryResult.RegisterBez,
                        queryResult.OrdnerBez));

            return errorText.ToString();
        }

        /// <summary>
        /// Builds six fields under fixed keys: a hidden id field and a visible description field
        /// each for area, folder and register. Only the area description uses the caller's
        /// preallocation mode; the folder and register descriptions are created with None.
        /// </summary>
        private IDictionary<string, DQToolPropertyItem> CreateIncorrectData(ArpQueryResult issueDocument,
            DQToolPreallocationMode isPreallocateBereich)
        {
            using (var arpRecord = DmsRecorder.RecordScope(Reasons.Technical, ARPPrinciplesModule.CreateIncorrectData))
            {
                var result = new Dictionary<string, DQToolPropertyItem>();
                var bereichIdItem = DQToolPropertyItem.CreatePropertyItem("ARP_BEREICH_ID", issueDocument.BereichId.ToString(), false,
                    DQToolPreallocationMode.None, false, 0, false, true);
                var bereichItem = DQToolPropertyItem.CreatePropertyItem("Bereich:", issueDocument.BereichBez, true,
                    isPreallocateBereich, true, 1, true, true);
                var ordnerIdItem = DQToolPropertyItem.CreatePropertyItem("ARP_ORDNER_ID", issueDocument.OrdnerId.ToString(), false,
                    DQToolPreallocationMode.None, false, 0, false, true);
                var ordnerItem = DQToolPropertyItem.CreatePropertyItem("Ordner:", issueDocument.OrdnerBez, true,
                    DQToolPreallocationMode.None, true, 2, true, true);
                var registerIdItem = DQToolPropertyItem.CreatePropertyItem("ARP_REGISTER_ID", issueDocument.RegisterId.ToString(), false,
                    DQToolPreallocationMode.None, false, 0, false, true);
                var registerItem = DQToolPropertyItem.CreatePropertyItem("Register:", issueDocument.RegisterBez, true,
                    DQToolPreallocationMode.None, true, 3, true, true);

                // The id fields are excluded from the group key, so documents are grouped by their
                // descriptions rather than by raw ids.
                bereichIdItem.IsUsedForGroupKey = false;
                // Each description field's drop-down shows the description column but stores the
                // value from the matching id column, so a user's choice yields an id.
                bereichItem.VisibleColumnsInManualCleansingDropDown.Add("ARP_BEREICH_BEZ");
                bereichItem.ValueColumn = "ARP_BEREICH_ID";
                ordnerIdItem.IsUsedForGroupKey = false;
                ordnerItem.VisibleColumnsInManualCleansingDropDown.Add("ARP_ORDNER_BEZ");
                ordnerItem.ValueColumn = "ARP_ORDNER_ID";
                registerIdItem.IsUsedForGroupKey = false;
                registerItem.VisibleColumnsInManualCleansingDropDown.Add("ARP_REGISTER_BEZ");
                registerItem.ValueColumn = "ARP_REGISTER_ID";

                result.Add("ARP_BEREICH_ID", bereichIdItem);
                result.Add("ARP_BEREICH_BEZ", bereichItem);
                result.Add("ARP_ORDNER_ID", ordnerIdItem);
                result.Add("ARP_ORDNER_BEZ", ordnerItem);
                result.Add("ARP_REGISTER_ID", registerIdItem);
                result.Add("ARP_REGISTER_BEZ", registerItem);
                arpRecord.SetScopeReturnValue(result);
                return result;
            }
        }
    }
}
