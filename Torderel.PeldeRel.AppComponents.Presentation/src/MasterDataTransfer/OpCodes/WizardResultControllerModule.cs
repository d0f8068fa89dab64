/*
 * Trace operation codes for the controller of the wizard's result page, built like those of the
 * other wizard pages but under its own module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{                  
	public sealed class WizardResultControllerModule : MasterDataTransferComponent
	{
		private const MasterDataTransferComponent.Module MODULE = MasterDataTransferComponent.Module.WizardResultController;        
		/// <summary>
		/// The module constant is the only argument that separates these codes from same-numbered
		/// codes of other wizard pages.
		/// </summary>
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(OPDomain.Client, 9, 12, (int)MODULE, code, tags);
		}        

		public static readonly OPCode Constructor      = Create(1);
		public static readonly OPCode GetResultIndicator = Create(2);
    }
}
