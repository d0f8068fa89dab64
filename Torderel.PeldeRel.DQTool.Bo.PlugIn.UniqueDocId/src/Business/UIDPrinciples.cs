/*
 * Turns the document and new-ID pairs returned by the UIDDataAccess queries into automatic-repair
 * validation items, one per document, with the current UNIQUE_DOK_ID recorded as incorrect data
 * and the generated ID as proposed data.
 */
using System.Collections;
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.Business
{
    public class UIDPrinciples
    {
        /// <summary>
        /// Creates a validation item for documents which has an issue on UniqueDocId.
        /// </summary>
        /// <param name="issueDocuments">The list of DQToolDocumentResults containing issues on unique_doc_id</param>
        /// <returns>List of DQToolDocumentResults with validationItems.</returns>
        public IList<DQToolDocumentResult> CreateValidationItems(List<KeyValuePair<DQToolDocumentResult, string>> issueDocuments)
        {
            using var scope = DmsRecorder.RecordScope(
                Reasons.Enter, 
                PrinciplesModule.CreateValidationItems, 
                "",
                "Torderel.PeldeRel.DQTool.PlugIn", 
                this);
            IList<DQToolDocumentResult> result = new List<DQToolDocumentResult>();

            // Input order is kept and each document is changed in place: its Validation is
            // replaced by the new item, and that same instance is added to the result. An empty
            // input gives an empty list.
            foreach (var issueDocument in issueDocuments)
            {
                DQToolValidationItem valItem = DQToolValidationItem.CreateNewDQToolValidationItem(string.Empty, DQToolValidationType.AutomaticRepair);
                DQToolPropertyItem propertyItem = new DQToolPropertyItem();

                propertyItem.Value = issueDocument.Key.UniqueDocId;
                // Both dictionaries use the column name UNIQUE_DOK_ID as key, which ties the old
                // value and the proposed value to the same field.
                valItem.IncorrectData.Add("UNIQUE_DOK_ID", propertyItem);
                valItem.ProposedData.Add("UNIQUE_DOK_ID", issueDocument.Value);
                issueDocument.Key.Validation = valItem;

                result.Add(issueDocument.Key);
            }

            scope.SetScopeReturnValue(result);
            return result;
        }
    }
}
