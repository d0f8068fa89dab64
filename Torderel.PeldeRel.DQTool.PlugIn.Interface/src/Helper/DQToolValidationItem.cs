/*
 * What a plug-in found on a document and what it proposes: the incorrect fields, the proposed values by column and
 * the callback that fills the proposal from the user's choice.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper
{
    public class DQToolValidationItem
    {
        public string ErrorText { get; set; }

        public DQToolValidationType ValidationType { get; set; }

        public IDictionary<string, DQToolPropertyItem> IncorrectData { get; set; } = new Dictionary<string, DQToolPropertyItem>();

        public IDictionary<string, string> ProposedData { get; set; } = new Dictionary<string, string>();

        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider { get; set; }

        public static DQToolValidationItem CreateNewDQToolValidationItem(string errorText, DQToolValidationType validationType)
        {
            return new DQToolValidationItem { ErrorText = errorText, ValidationType = validationType };
        }
    }
}
