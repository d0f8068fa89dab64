/*
 * Provides trace opcodes for the master data selection controller: its constructor, the step that
 * adds check box bindings and the handler for property changes on the selected options. All three
 * come from Create, which combines this module's number with a distinct code, so entries from
 * these members can be told apart within the module.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// OpCodes for the Presentation Layer component for MasterDataTransfer WizardMasterDataSelectionController.
    /// </summary>
    public sealed class WizardMasterDataSelectionControllerModule : MasterDataTransferComponent
    {
        // Module number
        private const Module MODULE = Module.WIZARD_MASTER_DATA_SELECTION_CONTROLLER;

        /// <summary>
        /// OpCode for the constructor.
        /// </summary>
        public static readonly OPCode Constructor = Create(1);

        /// <summary>
        /// OpCode for AddCheckBoxBinding.
        /// </summary>
        public static readonly OPCode AddCheckBoxBinding = Create(2);

        /// <summary>
        /// OpCode for SelectedOptionsOnPropertyChanged.
        /// </summary>
        public static readonly OPCode SelectedOptionsOnPropertyChanged = Create(3);

        /// <summary>
        /// The fixed arguments, the client domain included, match the other wizard page modules
        /// in this folder that derive from MasterDataTransferComponent. Only the module number,
        /// the code and the optional tags, which default to None, tell this module's opcodes apart.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None) => new OPCode(
            OPDomain.Client,
            9,
            12,
            (byte)MODULE,
            code,
            tags);

    }
}
