/*
 * Provides the trace opcode for the constructor of the empty wizard page. Unlike the other modules
 * here, it derives from AppComponentsComponent and passes 13 rather than 12 as its third argument.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// OpCodes for the Presentation Layer component for MasterDataTransfer WizardEmptyPageView.
    /// </summary>
    public sealed class WizardEmptyPageViewModule : AppComponentsComponent
    {
        // Module number
        private const Module MODULE = Module.PRESENTATION_WIZARD_EMPTY_PAGE;

        /// <summary>
        /// OpCode for the constructor.
        /// </summary>
        public static readonly OPCode Constructor = Create(1);

        /// <summary>
        /// The domain, 9, 13 and the module number are the same in every call, so opcodes in this
        /// class differ only by code and tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None) => new OPCode(
            OPDomain.PELDEREL_COMPONENT,
            9,
            13,
            (byte)MODULE,
            code,
            tags);
    }
}
