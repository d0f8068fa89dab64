/*
 * Runs the lawyer part of a master data transfer by chaining the unit transfer and then the case
 * file transfer into one TransferResult. The unit manager's outcome is added as a sub result
 * first. The case file manager runs only if that outcome still allows further work, and its result
 * is added to the same object. Dependent managers are resolved lazily from the WorkItem, and
 * failures are protocolled instead of thrown, except for system exceptions.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes;
	using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
	using Torderel.PeldeRel.AppComponents.PrivateInterface;
	using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
	using Torderel.PeldeRel.Shared.Interfaces;
	using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
	using Torderel.Framework.Diagnostics;
	using Torderel.Framework.PlugInModel;
	using Torderel.Framework.ServiceModel;
	using Torderel.Framework.WorkItemModel;
	using DmsAppComponentsBusinessException = Torderel.PeldeRel.AppComponents.PrivateInterface.DmsAppComponentsBusinessException;
    
	/// <summary>
	/// Implements by Service ILawyerMasterDataTransferManager
	/// </summary>
	[Service(typeof(ILawyerMasterDataTransferManager))]
	public sealed class LawyerMasterDataTransferManager : ILawyerMasterDataTransferManager
	{
		/// <summary>
		/// Instance of WorkItem which is set in the constructor
		/// </summary>
		private readonly WorkItem workItem;

        /// <summary>
        /// CaseFile Master data transfer manager
        /// </summary>
        private ICaseFileMasterDataTransferManager? _caseFileMasterDataTransferManager;

        /// <summary>
        /// Unit Master data transfer manager
        /// </summary>
        private IUnitMasterDataTransferManager? _unitMasterDataTransferManager;

        /// <summary>
        /// Protocol Master data transfer manager
        /// </summary>
        private IProtocolMasterDataTransferManager? _protocolMasterDataTransferManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="LawyerMasterDataTransferManager"/> class.
        /// Create a new instance of LawyerMasterDataTransferManager class and set the WorkItem instance
        /// </summary>
        /// <param name="workItem">
        /// Instance of WorkItem
        /// </param>
		public LawyerMasterDataTransferManager([ServiceDependency] WorkItem workItem)
		{
			// Only the WorkItem is stored. The unit, case file and protocol managers are fetched
			// from workItem.Services on first use and cached in their fields.
			this.workItem = workItem;
		}
        
        /// <summary>
        /// Gets the registered case file master data transfer manager
        /// </summary>
        private ICaseFileMasterDataTransferManager CaseFileMasterDataTransferManager => _caseFileMasterDataTransferManager ?? (_caseFileMasterDataTransferManager = workItem.Services.Get<ICaseFileMasterDataTransferManager>(true)!);
        
        /// <summary>
        /// Gets the registered unit master data transfer manager
        /// </summary>
        private IUnitMasterDataTransferManager UnitMasterDataTransferManager => _unitMasterDataTransferManager ?? (_unitMasterDataTransferManager = workItem.Services.Get<IUnitMasterDataTransferManager>(true)!);
        
        /// <summary>
        /// Gets the registered protocol master data transfer manager
        /// </summary>
        private IProtocolMasterDataTransferManager ProtocolMasterDataTransferManager => _protocolMasterDataTransferManager ?? (_protocolMasterDataTransferManager = workItem.Services.Get<IProtocolMasterDataTransferManager>(true)!);
        /// <inheritdoc cref="ILawyerMasterDataTransferManager.ExecuteMasterDataTransfer" />
		public TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult)
		{
            using (DmsRecorder.RecordScope(Reasons.Synchronization, OpCodes.LawyerMasterDataTransferManagerModule.ExecuteMasterDataTransfer, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                Guard.ArgumentNotNull(dataTransferOptions, nameof(DataTransferOptions));

                TransferResult result = new TransferResult();
            
                try
                {
                    // Nothing is transferred when case files are switched off, or when a specific
                    // case file is requested but neither a Guid nor a register number identifies
                    // it. For example, SpecificCaseFile with Guid.Empty and an empty register
                    // number returns the empty result.
                    if (!dataTransferOptions.CaseFiles ||
                        (dataTransferOptions.FilterCaseFiles.SpecificCaseFile &&
                         (dataTransferOptions.FilterCaseFiles.SearchGuid == Guid.Empty &&
                          string.IsNullOrEmpty(dataTransferOptions.FilterCaseFiles.SearchRegisterNr))))
                    {
                        return result;
                    }

                    // Main line
                    ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Lawyer_Header_Main");

                    // Units are transferred before case files. The unit manager's outcome is
                    // attached as a sub result and then checked.
                    result.AddSubResult(UnitMasterDataTransferManager.ExecuteMasterDataTransfer(waitingDialog, dataTransferOptions));

                    // If the unit transfer left the result in a state that forbids further work,
                    // the case file transfer is skipped.
                    if (!result.CheckContinueWorkAllowed())
                        return result;

                    // The case file transfer also receives dataTransferResult, and its outcome is
                    // merged with AddResult rather than AddSubResult.
                    result.AddResult(CaseFileMasterDataTransferManager.ExecuteMasterDataTransfer(waitingDialog, dataTransferOptions, dataTransferResult));
                    return result;
                }
                catch (DmsAppComponentsBusinessException ex)
                {
                    // A business exception is protocolled with the case file write error key and
                    // swallowed, and the method ends in the return below.
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.LawyerMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Write_Result_Error");
                }
                catch (Exception ex)
                {
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.LawyerMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Write_Result_Error");

                    // Other exceptions are protocolled as well, and only those that
                    // DmsExceptionHelper classifies as system exceptions are rethrown.
                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;
                }

                // This line is reached only after a swallowed exception, because the normal paths
                // return inside the try block.
                return result;
            }
        }
	}
}
