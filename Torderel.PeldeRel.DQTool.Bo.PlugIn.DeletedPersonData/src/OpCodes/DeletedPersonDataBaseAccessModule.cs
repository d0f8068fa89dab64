/*
 * The op codes of the DeletedPersonDataBaseAccess's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.OpCodes
{
    /// <summary>
    /// Registers the seven op codes that tag the deleted-person database-access recorder scopes,
    /// numbered 100 to 700 in steps of 100.
    /// </summary>
    public sealed class DeletedPersonDataBaseAccessModule : OPCodeModel
    {
        /// <summary>
        /// The fields are static initializers, so they run in declaration order the first time the
        /// class is used.
        /// </summary>
        public static OPCode<DeletedPersonDataBaseAccessModule> ReadPersonRelation = Register(100);
        public static OPCode<DeletedPersonDataBaseAccessModule> FillPersonDataSetLinq = Register(200);
        public static OPCode<DeletedPersonDataBaseAccessModule> FillDocumentValues = Register(300);
        public static OPCode<DeletedPersonDataBaseAccessModule> ReadMetaType = Register(400);
        public static OPCode<DeletedPersonDataBaseAccessModule> ReadSzenarioDeletedPerson = Register(500);
        public static OPCode<DeletedPersonDataBaseAccessModule> Read = Register(600);
        public static OPCode<DeletedPersonDataBaseAccessModule> MapFromDataRecord = Register(700);
    }
}
