/*
 * The DQ host example's store of issue documents: per plug-in id, one document per key (XXSYSID and index table), so
 * a plug-in that reads the same document in several windows keeps one entry; groups are formed from the documents
 * that share validation type, error text and the values of their group-key fields.
 */
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Host
{
    public class DQToolIssueDocumentHolderService : IDQToolIssueDocumentHolderService
    {
        private readonly Dictionary<int, Dictionary<string, DQToolDocumentResult>> _documents = new Dictionary<int, Dictionary<string, DQToolDocumentResult>>();

        private readonly Dictionary<int, IList<DQToolFailureGroup>> _groups = new Dictionary<int, IList<DQToolFailureGroup>>();

        public string CreateDocumentKey(string xxSysId, string ddcName) => ddcName + "_" + xxSysId;

        public bool ExistsDocument(int plugInId, string documentKey) => Documents(plugInId).ContainsKey(documentKey);

        public DQToolDocumentResult GetDocumentResult(int plugInId, string documentKey) =>
            Documents(plugInId).TryGetValue(documentKey, out var document) ? document : null;

        public void AddIssueDocument(int plugInId, DQToolDocumentResult document)
        {
            Documents(plugInId)[CreateDocumentKey(document.XXSysId.ToString(), document.DDCName)] = document;
        }

        public void CreateIssueGroups(int plugInId)
        {
            _groups[plugInId] = Documents(plugInId).Values
                .GroupBy(GroupKey)
                .Select(g =>
                {
                    var group = new DQToolFailureGroup { GroupKey = g.Key };
                    foreach (var document in g) group.Documents.Add(document);
                    foreach (var key in g.SelectMany(d => d.IssueKeys).Distinct()) group.IssueKeys.Add(key);
                    return group;
                })
                .ToList();
        }

        public IList<DQToolFailureGroup> GetIssueGroups(int plugInId) =>
            _groups.TryGetValue(plugInId, out var groups) ? groups : new List<DQToolFailureGroup>();

        /// <summary>The documents held for a plug-in, in the order they were first added.</summary>
        public IList<DQToolDocumentResult> GetIssueDocuments(int plugInId) => Documents(plugInId).Values.ToList();

        private Dictionary<string, DQToolDocumentResult> Documents(int plugInId)
        {
            if (!_documents.TryGetValue(plugInId, out var documents))
            {
                _documents[plugInId] = documents = new Dictionary<string, DQToolDocumentResult>();
            }

            return documents;
        }

        private static string GroupKey(DQToolDocumentResult document)
        {
            var validation = document.Validation;
            var fields = validation.IncorrectData.Where(f => f.Value != null && f.Value.IsUsedForGroupKey).OrderBy(f => f.Key).Select(f => f.Key + "=" + f.Value.Value);
            return validation.ValidationType + "|" + validation.ErrorText + "|" + string.Join("|", fields);
        }
    }
}
