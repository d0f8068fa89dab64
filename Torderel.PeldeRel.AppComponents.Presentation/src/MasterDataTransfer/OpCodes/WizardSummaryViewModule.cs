/*
 * Trace operation codes for the view of the wizard's summary page, covering construction, control
 * creation, control setup and data binding.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{
	public sealed class WizardSummaryViewModule : MasterDataTransferComponent
	{
		private const MasterDataTransferComponent.Module MODULE = MasterDataTransferComponent.Module.WizardSummaryView;
		/// <summary>
		/// The fixed arguments match every wizard module, so this module constant alone
		/// distinguishes these four codes.
		/// </summary>
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(OPDomain.Client, 9, 12, (int)MODULE, code, tags);
		}

		public static readonly OPCode Constructor                         = Create(1);
		public static readonly OPCode OnCreateControl                     = Create(2);
		public static readonly OPCode InitControls                        = Create(3);
		public static readonly OPCode InitDataBindings                    = Create(4);
	}
}
