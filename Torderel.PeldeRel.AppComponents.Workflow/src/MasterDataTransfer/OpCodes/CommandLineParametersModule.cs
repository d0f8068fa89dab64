/*
 * Trace codes of the CommandLineParameters (module CommandLineParameters of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes
{
    public sealed class CommandLineParametersModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.CommandLineParameters;

        public static readonly OPCode Constructor = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
