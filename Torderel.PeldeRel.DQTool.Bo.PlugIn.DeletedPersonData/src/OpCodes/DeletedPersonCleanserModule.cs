/*
 * The op codes of the DeletedPersonCleanser's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.OpCodes
{
    public sealed class DeletedPersonCleanserModule : OPCodeModel
    {
        public static OPCode<DeletedPersonCleanserModule> CleanDeletedPersonIssues = Register(100);
    }
}
