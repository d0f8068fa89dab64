/*
 * Trace codes of the ContentWorkItem (module ContentWorkItem of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes
{
    public sealed class ContentWorkItemModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.ContentWorkItem;

        public static readonly OPCode StartCommandLineHelp = Create(1);
        public static readonly OPCode StartMasterDataTransferWizard = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
