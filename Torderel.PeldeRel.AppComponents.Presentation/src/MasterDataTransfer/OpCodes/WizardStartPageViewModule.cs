/*
 * Trace operation codes for the view of the wizard's start page, one for construction and one for
 * control creation.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{
	public sealed class WizardStartPageViewModule : MasterDataTransferComponent
	{
		private const MasterDataTransferComponent.Module MODULE = MasterDataTransferComponent.Module.WizardStartPageView;
		/// <summary>
		/// This is the same factory as in the other wizard modules, and only the module constant
		/// changes the identity of the codes.
		/// </summary>
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(OPDomain.Client, 9, 12, (int)MODULE, code, tags);
		}

		public static readonly OPCode Constructor                         						   = Create(1);
		public static readonly OPCode OnCreateControl                                            = Create(2);
	}
}
