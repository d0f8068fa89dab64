/*
 * Turns the flagged documents into warnings that carry a proposed, corrected year number, and
 * registers them with the issue holder service. ValidationStrategy calls HandleDocuments before
 * HandleGroups, so every issue document is added under the plugin id before groups are created for
 * that id. Both services are resolved from the work item on first use and kept.
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.Interface;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.Properties;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.Business
{
    internal class IssueHandler
    {
        #region Private Properties

        private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
        private IDQToolDocumentResultFactory _documentResultFactory;

        /// <summary>
        /// Gets the work item.
        /// </summary>
        /// <value>The work item.</value>
        private WorkItem WorkItem { get; }

        private IDQToolIssueDocumentHolderService IssueDocumentHolderService =>
        _issueDocumentHolderService ?? (_issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());

        private IDQToolDocumentResultFactory DocumentResultFactory =>
        _documentResultFactory ?? (_documentResultFactory = WorkItem.Services.Get<IDQToolDocumentResultFactory>());
        #endregion

        internal IssueHandler(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        internal void HandleDocuments(IList<Document> documents, DocumentConfig config)
        {
            using (DmsRecorder.RecordScope(OpCodes.IssueHandlerModule.HandleDocuments))
            {
                foreach (var document in documents)
                {
                    // The plugin id is parsed from its resource string on every pass; a
                    // non-numeric resource would throw FormatException here.
                    var defaultDocumentResult = DocumentResultFactory.GetDefaultDocumentResult(config, document, int.Parse(Resources.PlugInId));
                    ModifyDocumentResult(defaultDocumentResult, document.YearNumber);
                    IssueDocumentHolderService.AddIssueDocument(int.Parse(Resources.PlugInId), defaultDocumentResult);
                }
            }

        }

        internal void HandleGroups()
        {
            using (DmsRecorder.RecordScope(OpCodes.IssueHandlerModule.HandleGroups))
            {
                IssueDocumentHolderService.CreateIssueGroups(int.Parse(Resources.PlugInId));
            }
        }

        private void ModifyDocumentResult(DQToolDocumentResult document, String yearNumber)
        {

            using (DmsRecorder.RecordScope(OpCodes.IssueHandlerModule.ModifyDocumentResult))
            {
                // Every flagged document becomes a warning, and the proposal is keyed by the
                // column name AUFTRAG_AJ_NR.
                document.Validation.ValidationType = DQToolValidationType.Warning;
                document.Validation.ProposedData.Add("AUFTRAG_AJ_NR", CreateCorrectAuftragAjNr(yearNumber));
                document.IssueKeys.Add("DQTool.PlugIn.RebuildAuftragAjNr");
            }
        }

        private String CreateCorrectAuftragAjNr(String oldYearNumber)
        {

            using (DmsRecorder.RecordScope(OpCodes.IssueHandlerModule.CreateCorrectAuftragAjNr))
            {
                var yearNumberSplit = oldYearNumber.Split('/');

                // Only a value with exactly one slash is rebuilt: "2019/12/3" splits into three
                // parts and is returned unchanged.
                if (yearNumberSplit.Length != 2)
                {
                    return oldYearNumber;
                }

                // Only spaces are trimmed, so " 2020 / 45 " yields "2020" and "45"; tabs would
                // remain.
                string yearString = yearNumberSplit[0].TrimStart(' ').TrimEnd(' ');
                string numberString = yearNumberSplit[1].TrimStart(' ').TrimEnd(' ');

                // A missing side, as in "/123" or "2019/", returns the original text.
                if (string.IsNullOrEmpty(yearString) || string.IsNullOrEmpty(numberString))
                {
                    return oldYearNumber;
                }

                var newYearNumber = new System.Text.StringBuilder();
                newYearNumber.Append(yearString);
                newYearNumber.Append(" - ");
                // PadLeft only lengthens, never shortens. "45" becomes "000045", giving "2020 -
                // 000045", while "1234567" keeps its seven digits. The text is not checked for
                // digits, so "ab" becomes "0000ab".
                newYearNumber.Append(numberString.PadLeft(6, '0'));

                return newYearNumber.ToString();
            }
        }
    }

}
