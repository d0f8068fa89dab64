/*
 * Issue documents of one plug-in that share the values of their group-key fields.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public class DQToolFailureGroup
    {
        public string GroupKey { get; set; }

        public IList<DQToolDocumentResult> Documents { get; } = new List<DQToolDocumentResult>();

        /// <summary>The issue keys of the group's documents.</summary>
        public IList<string> IssueKeys { get; } = new List<string>();
    }
}
