/*
 * The op codes of the DeletedEreignisDataBaseAccess's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.OpCodes
{
    /// <summary>
    /// These are static field initializers, so every code is built before the class is first used.
    /// </summary>
    public sealed class DeletedEreignisDataBaseAccessModule : OPCodeModel
    {
        /// <summary>
        /// Each code takes its own number in steps of 100, and the number is the only argument that
        /// tells the codes apart. A new code needs an unused number, the next free multiple being
        /// 800.
        /// </summary>
        public static OPCode<DeletedEreignisDataBaseAccessModule> ReadEreignisRelation = Register(100);
        public static OPCode<DeletedEreignisDataBaseAccessModule> FillEreignisDataSetLinq = Register(200);
        public static OPCode<DeletedEreignisDataBaseAccessModule> FillDocumentValues = Register(300);
        public static OPCode<DeletedEreignisDataBaseAccessModule> ReadMetaType = Register(400);
        public static OPCode<DeletedEreignisDataBaseAccessModule> ReadSzenarioDeletedEreignis = Register(500);
        public static OPCode<DeletedEreignisDataBaseAccessModule> Read = Register(600);
        public static OPCode<DeletedEreignisDataBaseAccessModule> MapFromDataRecord = Register(700);
    }
}
