/*
 * Trace codes of the MainWorkItem (module MainWorkItem of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes
{
    public sealed class MainWorkItemModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.MainWorkItem;

        /// <summary>
        /// Each code is passed to the RecordScope of the MainWorkItem method with the same name, so
        /// the StartWizard scope records code 1 of this module under Reasons.StartUp.
        /// </summary>
        public static readonly OPCode StartWizard = Create(1);
        public static readonly OPCode ShowPage = Create(2);
        public static readonly OPCode Transfer = Create(3);
        public static readonly OPCode Close = Create(4);

        /// <summary>
        /// Uses the same domain, 9 and component as every sibling module, so only MODULE and the
        /// number set these codes apart from theirs.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
