/*
 * The op codes of the DeletedSeminarDataProvider's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes
{
    public sealed class DeletedSeminarDataProviderModule : OPCodeModel
    {
        public static OPCode<DeletedSeminarDataProviderModule> ProvideDmsData = Register(100);
        public static OPCode<DeletedSeminarDataProviderModule> ProvideProposedData = Register(200);
        public static OPCode<DeletedSeminarDataProviderModule> OnBrowsingRequested = Register(300);
    }
}
