/*
 * The DQ host example's store of issue documents: per plug-in id, one document per key (XXSYSID and index table). The
 * first finding for a key is the one held: a later AddIssueDocument for a held key leaves it (plug-ins that merge a
 * second finding ask ExistsDocument/GetDocumentResult and change the held result). Groups are formed per window, from
 * the documents first held in the window the host began last (a plug-in sets its proposals from what it found in that
 * window); the documents and the groups of all windows stay for the printout.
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

        private readonly Dictionary<int, List<DQToolDocumentResult>> _window = new Dictionary<int, List<DQToolDocumentResult>>();

        private readonly Dictionary<int, IList<DQToolFailureGroup>> _groups = new Dictionary<int, IList<DQToolFailureGroup>>();

        private readonly Dictionary<int, List<DQToolFailureGroup>> _earlierGroups = new Dictionary<int, List<DQToolFailureGroup>>();

        public string CreateDocumentKey(string xxSysId, string ddcName) => ddcName + "_" + xxSysId;

        public bool ExistsDocument(int plugInId, string documentKey) => Documents(plugInId).ContainsKey(documentKey);

        public DQToolDocumentResult GetDocumentResult(int plugInId, string documentKey) =>
            Documents(plugInId).TryGetValue(documentKey, out var document) ? document : null;

        public void AddIssueDocument(int plugInId, DQToolDocumentResult document)
        {
            string key = CreateDocumentKey(document.XXSysId.ToString(), document.DDCName);
            if (ExistsDocument(plugInId, key)) return;
            Documents(plugInId)[key] = document;
            Window(plugInId).Add(document);
        }

        /// <summary>Begins a plug-in's next window: its groups so far are kept for the printout, new ones come from the new window.</summary>
        public void BeginWindow(int plugInId)
        {
            if (_groups.TryGetValue(plugInId, out var groups)) EarlierGroups(plugInId).AddRange(groups);
            _groups.Remove(plugInId);
            Window(plugInId).Clear();
        }

        public void CreateIssueGroups(int plugInId)
        {
            _groups[plugInId] = Window(plugInId)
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

        /// <summary>The groups of the current window.</summary>
        public IList<DQToolFailureGroup> GetIssueGroups(int plugInId) =>
            _groups.TryGetValue(plugInId, out var groups) ? groups : new List<DQToolFailureGroup>();

        /// <summary>The groups of all windows of a plug-in's run.</summary>
        public IList<DQToolFailureGroup> GetAllIssueGroups(int plugInId) => EarlierGroups(plugInId).Concat(GetIssueGroups(plugInId)).ToList();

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

        private List<DQToolDocumentResult> Window(int plugInId) => _window.TryGetValue(plugInId, out var window) ? window : _window[plugInId] = new List<DQToolDocumentResult>();

        private List<DQToolFailureGroup> EarlierGroups(int plugInId) =>
            _earlierGroups.TryGetValue(plugInId, out var groups) ? groups : _earlierGroups[plugInId] = new List<DQToolFailureGroup>();

        private static string GroupKey(DQToolDocumentResult document)
        {
            var validation = document.Validation;
            var fields = validation.IncorrectData.Where(f => f.Value != null && f.Value.IsUsedForGroupKey).OrderBy(f => f.Key).Select(f => f.Key + "=" + f.Value.Value);
            return validation.ValidationType + "|" + validation.ErrorText + "|" + string.Join("|", fields);
        }
    }
}
