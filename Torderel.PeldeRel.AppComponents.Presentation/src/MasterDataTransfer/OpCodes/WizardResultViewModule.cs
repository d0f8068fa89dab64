/*
 * Trace operation codes for the view of the wizard's result page. They cover its setup, the result
 * section for each category, the log message and its link, and the handling of the transfer result
 * and of application idle. Every code shares the client domain, the pair 9 and 12, and this
 * module, and differs only in its number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes
{                  
	public sealed class WizardResultViewModule : MasterDataTransferComponent
	{
		private const MasterDataTransferComponent.Module MODULE = MasterDataTransferComponent.Module.WizardResultView;        
		/// <summary>
		/// Constructor is 1 here as in every wizard module, and it stays distinct only because this
		/// module value differs.
		/// </summary>
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(OPDomain.Client, 9, 12, (int)MODULE, code, tags);
		}        

		public static readonly OPCode Constructor      = Create(1);
		public static readonly OPCode OnCreateControl  = Create(2);
		public static readonly OPCode InitControls     = Create(3);
		public static readonly OPCode InitInfoLabel	   = Create(4);
    	public static readonly OPCode InitGuidIdCalibrationMessage	   = Create(5);
		public static readonly OPCode InitCompaniesAndStructuresResult = Create(6);
		public static readonly OPCode InitClientsResult = Create(7);
		public static readonly OPCode InitPfbResult     = Create(8);
		public static readonly OPCode InitOrdersResult  = Create(9);
		public static readonly OPCode InitCaseFilesResult  = Create(10);
		public static readonly OPCode InitLogMessage    = Create(11);
		public static readonly OPCode DataTransferResultReceived = Create(12);
		public static readonly OPCode OnLogFileLinkClicked = Create(13);
		/// <summary>
		/// 14 is the highest number in use, so the next code added to this view takes 15.
		/// </summary>
		public static readonly OPCode OnApplicationIdleLoaded = Create(14);
     }
}
