/*
 * Trace operation codes for the controller of the wizard's summary page. They cover its
 * construction, the label and visibility bindings it adds, and the change handlers for each
 * summary category and for the two notice messages.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{                  
	public sealed class WizardSummaryControllerModule : MasterDataTransferComponent
	{
		private const MasterDataTransferComponent.Module MODULE = MasterDataTransferComponent.Module.WizardSummaryController;        
		/// <summary>
		/// As in the other wizard modules, only the module constant keeps these codes apart from
		/// equal numbers elsewhere.
		/// </summary>
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(OPDomain.Client, 9, 12, (int)MODULE, code, tags);
		}        

		public static readonly OPCode Constructor		                = Create(1);
		public static readonly OPCode AddLabelBinding					= Create(2);
		public static readonly OPCode AddVisibilityBinding	            = Create(3);
		/// <summary>
		/// Codes 4 to 7 cover one summary category each, in the order clients, Pfb, orders and case
		/// files.
		/// </summary>
		public static readonly OPCode OnSummaryClientsChanged		    = Create(4);
		public static readonly OPCode OnSummaryPfbChanged  	            = Create(5);
		public static readonly OPCode OnSummaryOrdersChanged     		= Create(6);
		public static readonly OPCode OnSummaryCaseFilesChanged		    = Create(7);
		public static readonly OPCode OnMessageNotNukoAdminChanged		= Create(8);
		public static readonly OPCode OnMessageLongLastingTransferChanged = Create(9);      
    }
}
