/*
 * A document a plug-in found an issue on: its keys in the archive, the issue keys and the validation item.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper
{
    public class DQToolDocumentResult
    {
        /// <summary>Tells this issue document from every other, also from one of the same archive row.</summary>
        public System.Guid Guid { get; } = System.Guid.NewGuid();

        public int PlugInId { get; set; }

        public int XXSysId { get; set; }

        public string XHDoc { get; set; }

        public string DDCName { get; set; }

        public string UniqueDocId { get; set; }

        public int DocumentNumber { get; set; }

        public IList<string> IssueKeys { get; set; } = new List<string>();

        public IDictionary<string, string> CustomValues { get; set; } = new Dictionary<string, string>();

        public DQToolValidationItem Validation { get; set; } = new DQToolValidationItem();

        /// <summary>Whether the document's issue has been dealt with.</summary>
        public bool IsProcessed { get; set; }

        public static DQToolDocumentResult CreateNewDocumentResult(int xxSysId, string xhDoc, string ddcName, string uniqueDocId, bool isProcessed,
            DQToolValidationItem validation, int plugInId, string issueKey)
        {
            var result = new DQToolDocumentResult
            {
                XXSysId = xxSysId, XHDoc = xhDoc, DDCName = ddcName, UniqueDocId = uniqueDocId, IsProcessed = isProcessed, Validation = validation,
                PlugInId = plugInId
            };
            result.IssueKeys.Add(issueKey);
            return result;
        }
    }
}
