/*
 * Trace codes of the MasterDataTransferWizardWorkItem (module MasterDataTransferWizardWorkItem of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes
{
    public sealed class MasterDataTransferWizardWorkItemModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.MasterDataTransferWizardWorkItem;

        /// <summary>
        /// These codes are used by the scopes of the wizard work item's OnRunStarted,
        /// OnMasterDataSelectionChanged and TransferSelectedMasterData; OnRunStarted is code 1 here
        /// and also code 1 in the orchestrator module, with only MODULE differing.
        /// </summary>
        public static readonly OPCode OnRunStarted = Create(1);
        public static readonly OPCode OnMasterDataSelectionChanged = Create(2);
        public static readonly OPCode TransferSelectedMasterData = Create(3);

        /// <summary>
        /// Follows the same pattern as the other modules, and every code in this file takes the
        /// default None tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
