/*
 * Supplies the trace operation codes for the wizard page where the user picks which master data to
 * transfer, such as orders and case files with their filter options. Each public field is built
 * once, when the class is first used, by the private factory. So every code shares the client
 * domain, the fixed pair 9 and 12, and this class's module, and differs only in its running
 * number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{
	public sealed class WizardMasterDataSelectionViewModule : MasterDataTransferComponent
	{
		private const MasterDataTransferComponent.Module MODULE = MasterDataTransferComponent.Module.WizardMasterDataSelectionView;
		/// <summary>
		/// No field below passes a second argument, so every code in this class carries
		/// OPCodeTags.None.
		/// </summary>
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(OPDomain.Client, 9, 12, (int)MODULE, code, tags);
		}

		/// <summary>
		/// Numbers run from 1 without gaps, and a new code takes the next free number so that no
		/// two fields in this module share an identity.
		/// </summary>
		public static readonly OPCode Constructor                                   = Create(1);
		public static readonly OPCode GetLabelInfoText                              = Create(2);
		public static readonly OPCode OnCreateControl                               = Create(3);
		public static readonly OPCode InitControls                                  = Create(4);
		public static readonly OPCode InitEventSubscriptions                        = Create(5);
		public static readonly OPCode InitDataBindings                              = Create(6);
		public static readonly OPCode SetInfoTextAlignment                          = Create(7);
		public static readonly OPCode CheckBoxOrdersCheckedChanged                  = Create(8);
		public static readonly OPCode CheckBoxCaseFilesCheckedChanged               = Create(9);
		public static readonly OPCode RadioButtonAllOrdersCheckedChanged            = Create(10);
		public static readonly OPCode RadioButtonOrdersByYearCheckedChanged         = Create(11);
		public static readonly OPCode RadioButtonChangedOrdersCheckedChanged        = Create(12);
		public static readonly OPCode ComboBoxOrderYearSelectedValueChanged         = Create(13);
		public static readonly OPCode RadioButtonAllCaseFilesCheckedChanged         = Create(14);
		public static readonly OPCode RadioButtonOnlyActiveCaseFilesCheckedChanged  = Create(15);
		public static readonly OPCode RadioButtonChangedCaseFilesCheckedChanged     = Create(16);
	}
}
