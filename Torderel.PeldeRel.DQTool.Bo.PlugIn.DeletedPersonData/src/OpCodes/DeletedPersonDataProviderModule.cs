/*
 * The op codes of the DeletedPersonDataProvider's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.OpCodes
{
    public sealed class DeletedPersonDataProviderModule : OPCodeModel
    {
        public static OPCode<DeletedPersonDataProviderModule> ProvideDmsData = Register(100);
        public static OPCode<DeletedPersonDataProviderModule> ProvideProposedData = Register(200);
        public static OPCode<DeletedPersonDataProviderModule> OnBrowsingRequested = Register(300);
    }
}
