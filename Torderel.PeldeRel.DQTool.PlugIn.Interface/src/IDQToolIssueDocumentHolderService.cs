/*
 * The host's store of the issues the plug-ins find, per plug-in id, and of the groups it forms from them.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public interface IDQToolIssueDocumentHolderService
    {
        string CreateDocumentKey(string xxSysId, string ddcName);

        bool ExistsDocument(int plugInId, string documentKey);

        DQToolDocumentResult GetDocumentResult(int plugInId, string documentKey);

        void AddIssueDocument(int plugInId, DQToolDocumentResult document);

        void CreateIssueGroups(int plugInId);

        IList<DQToolFailureGroup> GetIssueGroups(int plugInId);
    }
}
