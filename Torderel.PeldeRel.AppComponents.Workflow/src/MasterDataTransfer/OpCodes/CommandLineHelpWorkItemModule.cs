/*
 * Trace codes of the CommandLineHelpWorkItem (module CommandLineHelpWorkItem of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes
{
    public sealed class CommandLineHelpWorkItemModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.CommandLineHelpWorkItem;

        public static readonly OPCode OnButtonCloseClicked = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
