/*
 * The op codes of the FileNumberDataProvider's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.OpCodes
{
    /// <summary>
    /// Holds one typed code for each traced step of the data provider. Each is built by the
    /// inherited Register from a number written in its initializer, and the values run from 100 to
    /// 700 in steps of 100.
    /// </summary>
    public sealed class FileNumberDataProviderModule : OPCodeModel
    {
        public static OPCode<FileNumberDataProviderModule> ProvideProposedData = Register(100);
        public static OPCode<FileNumberDataProviderModule> GetValidationItemForIKammer = Register(200);
        public static OPCode<FileNumberDataProviderModule> GetValidationItem = Register(300);
        public static OPCode<FileNumberDataProviderModule> ProvideDmsData = Register(400);
        /// <summary>
        /// A value comes from its written argument, not its position, so inserting a field
        /// elsewhere leaves the existing values unchanged.
        /// </summary>
        public static OPCode<FileNumberDataProviderModule> IsDmsProviderDataToLarge = Register(500);
        public static OPCode<FileNumberDataProviderModule> OnBrowsingRequested = Register(600);
        public static OPCode<FileNumberDataProviderModule> FillIKammerData = Register(700);
    }
}
