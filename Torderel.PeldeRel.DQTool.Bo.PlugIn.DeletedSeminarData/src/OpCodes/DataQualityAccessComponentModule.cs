/*
 * Holds the opcodes for the data-quality access steps, registered as 100 to 500 in steps of 100.
 * The manager file shows how such opcodes are used: they are passed to DmsRecorder.RecordScope and
 * RecordError to tag trace entries, so each number here stays distinct.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes
{
    /// <summary>
    /// Class containing opcodes used in DataQualityAccessComponent class
    /// </summary>
    public sealed class DataQualityAccessComponentModule : OPCodeModel
    {
        public static OPCode<DataQualityAccessComponentModule> DoSelectStatement = Register(100);
        public static OPCode<DataQualityAccessComponentModule> DoSqlRespectDataType = Register(200);
        public static OPCode<DataQualityAccessComponentModule> DoSqlRespectDataRelations = Register(300);
        public static OPCode<DataQualityAccessComponentModule> GetSortColumn = Register(400);
        public static OPCode<DataQualityAccessComponentModule> NameMapper = Register(500);
    }
}
