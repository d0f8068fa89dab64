/*
 * The op codes of the DataBaseAccess's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.OpCodes
{
    /// <summary>
    /// Gives each traced database-reading step its own typed code. Each code comes from passing a
    /// number to the inherited Register when the class is first initialized, and the numbers rise
    /// by 100, from 100 to 800, in declaration order.
    /// </summary>
    public sealed class DataBaseAccessModule : OPCodeModel
    {
        public static OPCode<DataBaseAccessModule> ReadAllSingleKeyFieldsAreEmptyDocuments = Register(100);
        public static OPCode<DataBaseAccessModule> ReadSomeSingleKeyFieldsAreEmptyDocuments = Register(200);
        public static OPCode<DataBaseAccessModule> ReadOnlyDescriptionIsDifferentDocuments = Register(300);
        public static OPCode<DataBaseAccessModule> ReadNotFoundFileNumberDocuments = Register(400);
        public static OPCode<DataBaseAccessModule> ReadAdditionIsDifferentDocuments = Register(500);
        public static OPCode<DataBaseAccessModule> ReadSingleKeyFieldsAreDifferentToCombinedFieldDocuments = Register(600);
        /// <summary>
        /// Read takes 700 and MapFromDataRecord takes 800, after the six scenario reads at 100 to
        /// 600. No number repeats within this class.
        /// </summary>
        public static OPCode<DataBaseAccessModule> Read = Register(700);
        public static OPCode<DataBaseAccessModule> MapFromDataRecord = Register(800);
    }
}
