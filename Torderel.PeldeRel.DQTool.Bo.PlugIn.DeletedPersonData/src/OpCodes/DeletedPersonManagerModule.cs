/*
 * The op codes of the DeletedPersonManager's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.OpCodes
{
    public sealed class DeletedPersonManagerModule : OPCodeModel
    {
        public static OPCode<DeletedPersonManagerModule> Execute = Register(100);
        public static OPCode<DeletedPersonManagerModule> FindIssueEntriesBySql = Register(200);
        public static OPCode<DeletedPersonManagerModule> MapStandardFields = Register(300);
        public static OPCode<DeletedPersonManagerModule> HandleSzenarioException = Register(400);
    }
}
