/*
 * Provides trace opcodes for the start page view's constructor and its OnLoad handler, built by
 * Create under one module number.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{
    public sealed class StartPageViewModule : MasterDataTransferComponent
    {
        // Module number
        private const Module MODULE = Module.START_PAGE_VIEW;

        public static readonly OPCode Constructor = Create(1);

        /// <summary>
        /// Code 2 keeps it apart from the constructor's code 1 within this module.
        /// </summary>
        public static readonly OPCode OnLoad = Create(2);

        /// <summary>
        /// All opcodes here share the same domain, 9, 12 and module number, and none passes tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None) => new OPCode(
            OPDomain.PELDEREL_COMPONENT,
            9,
            12,
            (byte)MODULE,
            code,
            tags);
    }
}
