/*
 * Provides trace opcodes for the start page controller's constructor and its StartUi step, both
 * built by Create with distinct codes.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{
    public sealed class StartPageControllerModule : MasterDataTransferComponent
    {
        // Module number
        private const Module MODULE = Module.START_PAGE_CONTROLLER;

        public static readonly OPCode Constructor = Create(1);
        /// <summary>
        /// Code 2 follows the constructor's code 1 and repeats no other code in this module.
        /// </summary>
        public static readonly OPCode StartUi = Create(2);

        /// <summary>
        /// Only the code differs between these opcodes; the domain, 9, 12 and the module number are
        /// fixed.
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
