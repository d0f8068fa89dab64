/*
 * Holds four opcodes for the cleansing data-provider steps, registered as 100 to 130 in steps of
 * ten. Each is a static field set once by the static initializer, and each number appears only
 * once in this class.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes
{
    /// <summary>
    /// Class containing opcodes used in DocumentCleansingDataProvider class
    /// </summary>
    public sealed class DocumentCleansingDataProviderModule : OPCodeModel
    {
        public static OPCode<DocumentCleansingDataProviderModule> GetDataForAutocompletion = Register(100);
        public static OPCode<DocumentCleansingDataProviderModule> GetValueForCleansing = Register(110);
        public static OPCode<DocumentCleansingDataProviderModule> FilterData = Register(120);
        public static OPCode<DocumentCleansingDataProviderModule> GetTableName = Register(130);
    }
}
