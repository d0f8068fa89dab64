/*
 * The op codes of the DeletedEreignisManager's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.OpCodes
{
    public sealed class DeletedEreignisManagerModule : OPCodeModel
    {
        /// <summary>
        /// Numbered in steps of 100, like the data-access codes, one per traced step of the
        /// manager. A new code needs an unused number, the next free multiple being 500.
        /// </summary>
        public static OPCode<DeletedEreignisManagerModule> Execute = Register(100);
        public static OPCode<DeletedEreignisManagerModule> FindIssueEntriesBySql = Register(200);
        public static OPCode<DeletedEreignisManagerModule> MapStandardFields = Register(300);
        public static OPCode<DeletedEreignisManagerModule> HandleSzenarioException = Register(400);
    }
}
