/*
 * Trace operation codes for the controller of the wizard's start page, which defines only a
 * constructor code.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{                  
	public sealed class WizardStartPageControllerModule : MasterDataTransferComponent
	{
		private const MasterDataTransferComponent.Module MODULE = MasterDataTransferComponent.Module.WizardStartPageController;        
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(OPDomain.Client, 9, 12, (int)MODULE, code, tags);
		}        

		/// <summary>
		/// This code is unique only together with this module, since every wizard module also
		/// numbers its constructor 1.
		/// </summary>
		public static readonly OPCode Constructor      = Create(1);
    }
}
