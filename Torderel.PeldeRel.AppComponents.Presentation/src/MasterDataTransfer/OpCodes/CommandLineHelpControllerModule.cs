/*
 * Provides the single trace opcode used by the command line help controller, built from this
 * module's fixed number plus a code.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{
    public sealed class CommandLineHelpControllerModule : MasterDataTransferComponent
    {
        // Module number
        private const Module MODULE = Module.COMMAND_LINE_HELP_CONTROLLER;

        public static readonly OPCode Constructor = Create(1);

        /// <summary>
        /// Every opcode of this module shares the domain, 9, 12 and the module number; only the
        /// code and the optional tags change.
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
