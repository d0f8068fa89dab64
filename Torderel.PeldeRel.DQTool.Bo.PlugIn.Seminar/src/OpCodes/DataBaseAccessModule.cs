/*
 * The op codes of the DataBaseAccess's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.OpCodes
{
    /// <summary>
    /// Each field is the code of one traced database-access step, 100 to 600 in steps of 100;
    /// because OPCode is generic over the module, other modules can reuse the same numbers as
    /// distinct types.
    /// </summary>
    public sealed class DataBaseAccessModule : OPCodeModel
    {
        public static OPCode<DataBaseAccessModule> ReadSzenarionJoinLehrgangId = Register(100);
        public static OPCode<DataBaseAccessModule> ReadSzenarionJoinLehrgangSchluessel = Register(200);
        public static OPCode<DataBaseAccessModule> ReadSzenarionJoinLehrgangBez = Register(300);
        public static OPCode<DataBaseAccessModule> Read = Register(400);
        public static OPCode<DataBaseAccessModule> ReadSzenarionOneDocuments = Register(500);
        public static OPCode<DataBaseAccessModule> MapFromDataRecord = Register(600);
    }
}
