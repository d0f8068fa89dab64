/*
 * Trace codes of the MasterDataTransferOrchestratorWorkItem (module MasterDataTransferOrchestratorWorkItem of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes
{
    public sealed class MasterDataTransferOrchestratorWorkItemModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.MasterDataTransferOrchestratorWorkItem;

        /// <summary>
        /// OnRunStarted, RunBatch, ShowStartPage and RunSingle name the orchestrator's own record
        /// scopes, while Connect is the code that MasterDataTransferPlugIn.Connect records its
        /// scope with.
        /// </summary>
        public static readonly OPCode OnRunStarted = Create(1);
        public static readonly OPCode RunBatch = Create(2);
        public static readonly OPCode ShowStartPage = Create(3);
        public static readonly OPCode Connect = Create(4);
        public static readonly OPCode RunSingle = Create(5);

        /// <summary>
        /// Create does not check whether a number is already used, so a new code here needs the
        /// next free number, which is 6.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
