/*
 * Defines the trace opcodes for the data-provider steps of this plug-in, one static field per
 * traced operation, each made by Register with its own number. The fields are set once by the
 * static initializer when the class is first used. When adding a field, pick a number not yet used
 * in this class, for example one between 170 and 200.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes
{
    /// <summary>
    /// Class containing opcodes used in DataProvider class
    /// </summary>
    public sealed class DataProviderModule : OPCodeModel
    {
        public static OPCode<DataProviderModule> ProposeXXSysId = Register(100);
        public static OPCode<DataProviderModule> ProposeXXSysIdeWithName = Register(110);
        public static OPCode<DataProviderModule> ProposeXXSysIdeWithNumber = Register(120);
        public static OPCode<DataProviderModule> ProposeXXSysIdeWithBarcode = Register(130);
        public static OPCode<DataProviderModule> ProposeXXSysIdeWithExternId = Register(140);
        public static OPCode<DataProviderModule> GetDataForTableLookup = Register(150);
        public static OPCode<DataProviderModule> CreateDocumentPropertyCreation = Register(160);
        public static OPCode<DataProviderModule> GetFoundCategory = Register(170);
        public static OPCode<DataProviderModule> GetBaseDrawerDefSysId = Register(200);
    }
}
