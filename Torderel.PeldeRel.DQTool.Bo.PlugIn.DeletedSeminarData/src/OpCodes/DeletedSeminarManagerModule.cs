/*
 * Holds the opcodes that DeletedSeminarManager passes to DmsRecorder.RecordScope and RecordError,
 * one per traced method. The scope of HandleSzenarioException uses its own opcode, while the error
 * it records carries the opcode of the failing caller.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes
{
    /// <summary>
    /// Class containing opcodes used in DeletedSeminarManager class
    /// </summary>
    public sealed class DeletedSeminarManagerModule : OPCodeModel
    {
        public static OPCode<DeletedSeminarManagerModule> Execute = Register(100);
        public static OPCode<DeletedSeminarManagerModule> FindIssueEntriesBySql = Register(200);
        public static OPCode<DeletedSeminarManagerModule> MapStandardFields = Register(300);
        public static OPCode<DeletedSeminarManagerModule> HandleSzenarioException = Register(400);
    }
}
