/*
 * Trace codes of the DocTrayMasterDataTransferService (module DocTrayMasterDataTransferService of the master-data
 * transfer component), one per request.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Nested in the static partial OpCodes class of Torderel.PeldeRel.Shared.Interfaces, so
        /// callers reach it as OpCodes.DocTrayMasterDataTransferServiceModule, not through the
        /// Workflow OpCodes namespace that holds the sibling modules.
        /// </summary>
        public sealed class DocTrayMasterDataTransferServiceModule : MasterDataTransferComponent
        {
            private const Module MODULE = Module.DocTrayMasterDataTransferService;

            public static readonly OPCode GetClient = Create(1);
            public static readonly OPCode GetClientAndOrder = Create(2);
            public static readonly OPCode GetCaseFile = Create(3);

            /// <summary>
            /// Packs the DMS domain, the fixed 9, the inherited component and this MODULE with the
            /// given number, so GetClient becomes code 1 of this module with no tags.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
                => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
}
