/*
 * Provides trace opcodes for the command line help view: construction, control creation, control
 * setup, event subscriptions and the close button. Each is built by Create from a distinct code
 * under one module number.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{
    public sealed class CommandLineHelpViewModule : MasterDataTransferComponent
    {
        // Module number
        private const Module MODULE = Module.COMMAND_LINE_HELP_VIEW;

        /// <summary>
        /// Codes run from 1 to 5 without gaps or repeats, and each one names the view member it
        /// traces.
        /// </summary>
        public static readonly OPCode Constructor = Create(1);

        public static readonly OPCode OnCreateControl = Create(2);

        public static readonly OPCode InitControls = Create(3);

        public static readonly OPCode InitEventSubscriptions = Create(4);

        public static readonly OPCode ButtonCloseClick = Create(5);

        /// <summary>
        /// Tags default to None, and no opcode in this class passes any.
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
