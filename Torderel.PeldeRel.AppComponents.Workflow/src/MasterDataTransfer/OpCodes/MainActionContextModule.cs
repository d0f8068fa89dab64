/*
 * Trace codes of the MainActionContext (module MainActionContext of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes
{
    public sealed class MainActionContextModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.MainActionContext;

        /// <summary>
        /// One code per wizard button, from Back at 1 to Close at 4; MainWorkItem's Close is also
        /// code 4, but under the MainWorkItem module.
        /// </summary>
        public static readonly OPCode Back = Create(1);
        public static readonly OPCode Next = Create(2);
        public static readonly OPCode Finish = Create(3);
        public static readonly OPCode Close = Create(4);

        /// <summary>
        /// Tags default to OPCodeTags.None, and no field in this file passes any other value.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
