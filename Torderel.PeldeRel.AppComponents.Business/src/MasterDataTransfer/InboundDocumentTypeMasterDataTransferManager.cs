/*
 * Copies every inbound document type from the source data provider into the document management
 * store and replaces whatever was stored before. ExecuteMasterDataTransfer drives the run: it
 * first clears the store through Delete, then reads all source items, and for each item
 * SaveInboundDocumentTypeToDms builds a fresh DTO, fills it through SetRelevantData and inserts
 * it. One TransferResult travels through these steps and collects the result code, warnings,
 * errors and counts that the protocol manager records. Services are resolved lazily from the work
 * item and cached, and the wait dialog, when given, receives progress text and is polled for
 * cancellation.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
    using Torderel.PeldeRel.AppComponents.PrivateInterface;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    #endregion Using directives

    /// <summary>
    /// Business component InboundDocumentTypeMasterDataTransferManager
    /// </summary>
	[Service(typeof(IInboundDocumentTypeMasterDataTransferManager))]
    public sealed class InboundDocumentTypeMasterDataTransferManager : IInboundDocumentTypeMasterDataTransferManager
    {
        #region Service Attributes

        /// <summary>
        /// Work item whose service collection supplies every dependency below; it is the only state
        /// the constructor sets.
        /// </summary>
        private readonly WorkItem workItem;

        #endregion Service Attributes

        #region Possible service dependencies

        /// <summary>
        /// Backing fields for the lazily resolved services; each stays null until its property is
        /// first read and then holds the cached instance for the rest of this object's life.
        /// </summary>
        private IResourceDataManager _resourceDataManager;
        private IInboundOutboundAddressorRecipientsDataProvider _inboundOutboundAddressorRecipientsDataProvider;
        private IInboundDocumentTypePersistenceService _inboundDocumentTypePersistenceService;
        private IProtocolMasterDataTransferManager _protocolMasterDataTransferManager;

        #endregion Possible service dependencies

        #region Ctor

        /// ----------------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructs a new instance of <see cref="InboundDocumentTypeMasterDataTransferManager"/>.
        /// </summary>
        /// ----------------------------------------------------------------------------------------------------------------------------------
        public InboundDocumentTypeMasterDataTransferManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        #endregion Ctor

        #region Service dependency properties

        private IResourceDataManager ResourceDataManager
        {
            get
            {
                // Lazy pattern shared by all four properties: the ?? returns the cached field, and
                // only on the first read is the work item's service collection queried and the
                // result stored.
                return _resourceDataManager ?? (_resourceDataManager = this.workItem.Services.Get<IResourceDataManager>(true));
            }
        }
        
        private IInboundDocumentTypePersistenceService InboundDocumentTypePersistenceService
        {
            get
            {
                return _inboundDocumentTypePersistenceService ?? (_inboundDocumentTypePersistenceService = this.workItem.Services.Get<IInboundDocumentTypePersistenceService>(true));
            }
        }

        private IInboundOutboundAddressorRecipientsDataProvider InboundOutboundAddressorRecipientsDataProvider
        {
            get
            {
                return _inboundOutboundAddressorRecipientsDataProvider ?? (_inboundOutboundAddressorRecipientsDataProvider = this.workItem.Services.Get<IInboundOutboundAddressorRecipientsDataProvider>(true));
            }
        }

        private IProtocolMasterDataTransferManager ProtocolMasterDataTransferManager
        {
            get
            {
                return _protocolMasterDataTransferManager ?? (_protocolMasterDataTransferManager = this.workItem.Services.Get<IProtocolMasterDataTransferManager>(true));
            }
        }

        #endregion Service dependency properties

        #region Public methods

        /// <summary>
        /// Executes InboundDocumentType Master Data Transfer.
        /// </summary>
        /// <param name="waitingDialog">Das WaitingDialog</param>
        /// <returns>Das Transferergebnis.</returns>
        public TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog)
        {
            using (DmsRecorder.RecordScope(Reasons.Path,
                MasterDataTransfer.OpCodes.InboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer,
                null, Namespace.TraceCategory, this))
            {
                // Starts empty, but the Delete call below replaces this instance, so the result
                // finally returned is the one Delete created, carrying its code forward into
                // reading, saving and counting.
                TransferResult transferResult = new TransferResult
                {
                };
                
                // The header is written before the try block, so an exception thrown here leaves
                // the method without passing through the catch handlers at its end.
                this.ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_InboundDocumentType_Header_All");

                try
                {
                    string subText = this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_InboundDocumentType_Read_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    // The read message stays visible while old entries are deleted and the source
                    // is read; the per-item progress text replaces it once saving starts.
                    SetWaitingSubText(waitingDialog, subText);
                    
                    // Clearing comes first, so if the read that follows fails, the store holds no
                    // inbound document types after this run.
                    transferResult = this.Delete();
                    // When the result from Delete does not allow further work, the run ends here
                    // and nothing is read or inserted.
                    if (!transferResult.CheckContinueWorkAllowed())
                    {
                        return transferResult;
                    }
                    

                    IEnumerable<IInboundDocumentType> inboundDocumentTypeItems = null;


                    try
                    {
                        // Exceptions that the DMS exception check recognizes are logged into
                        // transferResult as a read error; any other exception is rethrown and
                        // reaches the outer catch (Exception) handler.
                        inboundDocumentTypeItems = this.InboundOutboundAddressorRecipientsDataProvider.GetAllInboundDocumentTypes();
                    }
                    catch (Exception ex)
                    {
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        {
                            this.ProtocolMasterDataTransferManager.ProtcolAndResultError(MasterDataTransfer.OpCodes.InboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_InboundDocumentType_Read_Result_Error");
                        }
                        else
                        {
                            throw;
                        }
                    }
                    
                    // A logged read error is judged by the same continuation check as after
                    // Delete, so the insert loop only starts while the result still allows work.
                    if (!transferResult.CheckContinueWorkAllowed())
                    {
                        return transferResult;
                    }
                    InboundDocumentTypeEqualityComparer inboundDocumentTypeEqualityComparer;

                    inboundDocumentTypeEqualityComparer = new InboundDocumentTypeEqualityComparer();
                    int i = 0;

                    // Reuses the sequence when it is already an array, otherwise copies it once
                    // with ToArray; a null from the provider becomes an empty array, so the loop
                    // is skipped and the counts still record zero of zero.
                    IInboundDocumentType[] inboundDocumentTypeItemsArray = inboundDocumentTypeItems is IInboundDocumentType[] ? inboundDocumentTypeItems as IInboundDocumentType[] : inboundDocumentTypeItems?.ToArray() ?? new IInboundDocumentType[] { };
                    // Total passed to the progress text and to the final count record; it includes
                    // items later skipped by cancellation or failed saves.
                    var inboundDocumentTypeItemCount = inboundDocumentTypeItemsArray.Count();
                    // Counts only inserts that returned normally, while i counts every item
                    // reached; with five items and a DMS failure on the second, i ends at 5 and
                    // saveCount at 4.
                    int saveCount = 0;
                    string msgProgress = this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_InboundDocumentType_Write_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    foreach (var item in inboundDocumentTypeItemsArray)
                    {
                        try
                        {
                            //// Check cancel
                            if (this.CheckWaitingCanceled(waitingDialog, transferResult))
                            {
                                // Cancellation is checked before each item, so a save already in
                                // progress finishes; breaking leaves the result marked Canceled
                                // and still falls through to the count record, e.g. cancelling
                                // before the fourth of ten items records 3 saved of 10.
                                break;
                            }
                            //// Progress
                            i++;
                            // The running index and the total are the first and second format
                            // arguments of the resource text.
                            SetWaitingSubText(waitingDialog, string.Format(msgProgress, i, inboundDocumentTypeItemCount));
                            //// Save to DMS
                            this.SaveInboundDocumentTypeToDms(item, inboundDocumentTypeEqualityComparer);
                            // Reached only when the insert did not throw.
                            saveCount++;
                        }
                        catch (Exception ex)
                        {
                            if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                            {
                                // A DMS failure on one item is logged as a warning named by that
                                // item's GetBez text and the loop continues with the next item;
                                // other exceptions leave the loop and reach the outer handlers.
                                this.ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(MasterDataTransfer.OpCodes.InboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, ex, item.GetBez(this.ResourceDataManager));
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                    // Runs after a full pass or a cancellation break and records saved versus
                    // total counts on transferResult.
                    this.ProtocolMasterDataTransferManager.ProtokollAndSetCounts(MasterDataTransfer.OpCodes.InboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, saveCount, inboundDocumentTypeItemCount, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleInboundDocumentType");
                }
                catch (DmsAppComponentsBusinessException x1)
                {
                    // Business exceptions raised anywhere in the try block are logged as a write
                    // error, and the method still returns the result normally.
                    this.ProtocolMasterDataTransferManager.ProtcolAndResultError(MasterDataTransfer.OpCodes.InboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, x1, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_InboundDocumentType_Write_Error");
                }
                catch (Exception x2)
                {
                    this.ProtocolMasterDataTransferManager.ProtcolAndResultError(MasterDataTransfer.OpCodes.InboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, x2, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_InboundDocumentType_Write_Error");
                    // Other exceptions, including those rethrown by the inner handlers, are logged
                    // first; only those the system-exception check recognizes propagate to the
                    // caller, the rest end in a normal return.
                    if (DmsExceptionHelper.IsSystemException(x2))
                    {
                        throw;
                    }
                }
                return transferResult;
            }
        }
        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Returns true and sets ResultCode to Canceled only when a dialog is present and its token
        /// is signalled; without a dialog the run cannot be cancelled.
        /// </summary>
        private bool CheckWaitingCanceled(IWaitDialog waitingDialog, TransferResult transferResult)
        {
            if (waitingDialog != null)
            {
                if (waitingDialog.CancellationToken.IsCancellationRequested)
                {
                    transferResult.ResultCode = ResultCode.Canceled;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null dialog is accepted by every caller; progress updates are then skipped.
        /// </summary>
        private void SetWaitingSubText(IWaitDialog waitDialog, string subText)
        {
            if (waitDialog == null)
            {
                return;
            }
            waitDialog.SubStatusText = subText;
        }

        /// <summary>
        /// Deletes every stored inbound document type and reports the outcome in its own new
        /// TransferResult, which the caller adopts as the result of the whole run.
        /// </summary>
        private TransferResult Delete()
        {
            using (DmsRecorder.RecordScope(Reasons.External, MasterDataTransfer.OpCodes.InboundDocumentTypeMasterDataTransferManagerModule.Delete,
            null, Namespace.TraceCategory, this))
            {
                TransferResult transferResult = new TransferResult
                {
               };
                try
                {
                    this.InboundDocumentTypePersistenceService.DeleteAllInboundDocumentTypes();
                    // Succeeded is set only after the delete returned; on a DMS failure the error
                    // is logged into this result instead, and the caller's continuation check
                    // decides whether to go on.
                    transferResult.ResultCode = ResultCode.Succeeded;
                }
                catch (Exception ex)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                    {
                        this.ProtocolMasterDataTransferManager.ProtcolAndResultError(MasterDataTransfer.OpCodes.InboundDocumentTypeMasterDataTransferManagerModule.Delete, Namespace.TraceCategory, transferResult, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_InboundDocumentType_Delete_Error");
                    }
                    else
                    {
                        // Non-DMS exceptions leave Delete and are handled by the outer catch
                        // blocks of ExecuteMasterDataTransfer.
                        throw;
                    }
                }
                return transferResult;
            }
        }

        /// <summary>
        /// Inserts a newly created DTO rather than the source object, so the stored entry carries
        /// only the fields SetRelevantData assigns.
        /// </summary>
        private void SaveInboundDocumentTypeToDms(IInboundDocumentType inboundDocumentType,
            InboundDocumentTypeEqualityComparer inboundDocumentTypeEqualityComparer)
        {
            
            using (DmsRecorder.RecordScope(Reasons.External, MasterDataTransfer.OpCodes.InboundDocumentTypeMasterDataTransferManagerModule.SaveInboundDocumentTypeToDms,
                null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(inboundDocumentType, nameof(inboundDocumentType));
                Guard.ArgumentNotNull(inboundDocumentTypeEqualityComparer, nameof(inboundDocumentTypeEqualityComparer));

                //// Get new Dto

                IInboundDocumentType newInboundDocumentType = DmsServiceProvider.GetDto<IInboundDocumentType>(null);
                // The DTO is fully populated before the persistence call receives it.
                this.SetRelevantData(newInboundDocumentType, inboundDocumentType);
                this.InboundDocumentTypePersistenceService.InsertInboundDocumentType(newInboundDocumentType);
            }
        }

        /// <summary>
        /// Marks the target as written by the transfer, with SysModifyUser "transfer" and
        /// SysIndexState reset to 0, then copies FriCheck, Number, Name and Guid from the source,
        /// so the stored copy keeps the source Guid.
        /// </summary>
        private void SetRelevantData(IInboundDocumentType target, IInboundDocumentType source)
        {
            using (DmsRecorder.RecordScope(Reasons.External, MasterDataTransfer.OpCodes.InboundDocumentTypeMasterDataTransferManagerModule.SetRelevantData, 
                null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(target, nameof(target));
                Guard.ArgumentNotNull(source, nameof(source));
                
                
                target.SysModifyUser = "transfer";
                target.SysIndexState = 0;
                target.FriCheck = source.FriCheck;
                target.Number = source.Number;
                target.Name = source.Name;
                target.Guid = source.Guid;
            }
        }



        #endregion Private methods
    }
}
