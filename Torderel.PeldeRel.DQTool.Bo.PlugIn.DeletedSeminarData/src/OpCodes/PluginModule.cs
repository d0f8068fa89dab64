/*
 * Holds two opcodes for the plug-in entry class, registered as 100 and 110; any further opcode
 * needs a different number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes
{
    /// <summary>
    /// Class containing opcodes used in Plugin class
    /// </summary>
    public sealed class PluginModule : OPCodeModel
    {
        public static OPCode<PluginModule> ResolveIssueIds = Register(100);
        public static OPCode<PluginModule> AnalysisDataConsistency = Register(110);
    }
}
