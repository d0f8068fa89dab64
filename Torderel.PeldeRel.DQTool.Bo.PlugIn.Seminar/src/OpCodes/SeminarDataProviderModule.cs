/*
 * The op codes of the SeminarDataProvider's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.OpCodes
{
    /// <summary>
    /// There is one code per traced step of the seminar data provider, 100 to 600 in steps of 100.
    /// Static initializers run in declaration order, so Register is called in the listed order.
    /// </summary>
    public sealed class SeminarDataProviderModule : OPCodeModel
    {
        public static OPCode<SeminarDataProviderModule> ProvideProposedData = Register(100);
        public static OPCode<SeminarDataProviderModule> ProvideDmsData = Register(200);
        public static OPCode<SeminarDataProviderModule> GetPreallocationData = Register(300);
        public static OPCode<SeminarDataProviderModule> IsDmsProviderDataToLarge = Register(400);
        public static OPCode<SeminarDataProviderModule> OnBrowsingRequested = Register(500);
        public static OPCode<SeminarDataProviderModule> FillIArchivData = Register(600);
    }
}
