/*
 * Copies every outbound type from the source data provider into the document management store
 * after removing all stored outbound types. ExecuteMasterDataTransfer runs the steps in a fixed
 * order: Delete empties the store, the provider returns all source items, and each item goes
 * through SaveOutboundTypeToDms, which fills a new DTO via SetRelevantData and inserts it. A
 * single TransferResult collects the result code, per-item warnings, errors and final counts
 * written by the protocol manager. Dependencies come lazily from the work item's services and are
 * cached, and an optional wait dialog shows progress and supplies the cancellation token.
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
    /// Business component OutboundTypeMasterDataTransferManager
    /// </summary>
	[Service(typeof(IOutboundTypeMasterDataTransferManager))]
    public sealed class OutboundTypeMasterDataTransferManager : IOutboundTypeMasterDataTransferManager
    {
        #region Service Attributes

        /// <summary>
        /// Work item used only to look up the services below; the constructor sets nothing else.
        /// </summary>
        private readonly WorkItem workItem;

        #endregion Service Attributes

        #region Possible service dependencies

        /// <summary>
        /// Service caches that stay null until their property is first read; afterwards the same
        /// instance is reused for every call on this object.
        /// </summary>
        private IResourceDataManager _resourceDataManager;
        private IInboundOutboundAddressorRecipientsDataProvider _inboundOutboundAddressorRecipientsDataProvider;
        private IOutboundTypePersistenceService _outboundTypePersistenceService;
        private IProtocolMasterDataTransferManager _protocolMasterDataTransferManager;

        #endregion Possible service dependencies

        #region Ctor

        /// ----------------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructs a new instance of <see cref="OutboundTypeMasterDataTransferManager"/>.
        /// </summary>
        /// ----------------------------------------------------------------------------------------------------------------------------------
        public OutboundTypeMasterDataTransferManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        #endregion Ctor

        #region Service dependency properties

        private IResourceDataManager ResourceDataManager
        {
            get
            {
                // Shared by all four properties: the first read queries the work item's services
                // and stores the instance, and later reads return the stored field.
                return _resourceDataManager ?? (_resourceDataManager = this.workItem.Services.Get<IResourceDataManager>(true));
            }
        }
        
        private IOutboundTypePersistenceService OutboundTypePersistenceService
        {
            get
            {
                return _outboundTypePersistenceService ?? (_outboundTypePersistenceService = this.workItem.Services.Get<IOutboundTypePersistenceService>(true));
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
        /// Executes OutboundType Master Data Transfer.
        /// </summary>
        /// <param name="waitingDialog">Das WaitingDialog</param>
        /// <returns>Das Transferergebnis.</returns>
        public TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog)
        {
            using (DmsRecorder.RecordScope(Reasons.Path,
                MasterDataTransfer.OpCodes.OutboundTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer,
                null, Namespace.TraceCategory, this))
            {
                // Placeholder result; the Delete call below replaces it, so the Delete outcome is
                // the one carried into reading, saving and counting.
                TransferResult transferResult = new TransferResult
                {
                };
                try
                {
                    // Written inside the try, so a failure while writing the header is handled by
                    // the catch blocks at the end of the method.
                    this.ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OutboundType_Header_All");

                    string subText = this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundType_Read_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    // The read message covers both deleting and reading; the per-item text
                    // replaces it when saving begins.
                    SetWaitingSubText(waitingDialog, subText);
                    
                    // Deleting first means a later read failure leaves the store without outbound
                    // types for this run.
                    transferResult = this.Delete();
                    // If the Delete result does not allow further work, the method returns it at
                    // once and the source is never read.
                    if (!transferResult.CheckContinueWorkAllowed())
                    {
                        return transferResult;
                    }
                    

                    IEnumerable<IOutboundType> outboundTypeItems = null;


                    try
                    {
                        // A DMS exception here is logged into transferResult as a read error;
                        // anything else is rethrown and ends up in the outer catch (Exception)
                        // handler.
                        outboundTypeItems = this.InboundOutboundAddressorRecipientsDataProvider.GetAllOutboundTypes();
                    }
                    catch (Exception ex)
                    {
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        {
                            this.ProtocolMasterDataTransferManager.ProtcolAndResultError(MasterDataTransfer.OpCodes.OutboundTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundType_Read_Result_Error");
                        }
                        else
                        {
                            throw;
                        }
                    }
                    
                    // The same continuation check as after Delete, now also seeing a possible read
                    // error, decides whether the insert loop runs.
                    if (!transferResult.CheckContinueWorkAllowed())
                    {
                        return transferResult;
                    }
                    OutboundTypeEqualityComparer outboundTypeEqualityComparer;

                    outboundTypeEqualityComparer = new OutboundTypeEqualityComparer();
                    int i = 0;

                    // An array from the provider is used as is, any other sequence is copied once,
                    // and null becomes an empty array, so an empty source still reaches the count
                    // record with 0 of 0.
                    IOutboundType[] outboundTypeItemsArray = outboundTypeItems is IOutboundType[] ? outboundTypeItems as IOutboundType[] : outboundTypeItems?.ToArray() ?? new IOutboundType[] { };
                    // Total shown in the progress text and recorded with the counts; it includes
                    // items never saved because of cancellation or failure.
                    var outboundTypeItemCount = outboundTypeItemsArray.Count();
                    // Incremented only after an insert returns normally; i counts every item
                    // reached, so with four items and a DMS failure on the third, i ends at 4 and
                    // saveCount at 3.
                    int saveCount = 0;
                    string msgProgress = this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundType_Write_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    foreach (var item in outboundTypeItemsArray)
                    {
                        try
                        {
                            //// Check cancel
                            if (this.CheckWaitingCanceled(waitingDialog, transferResult))
                            {
                                // Checked before each item, so a running insert is never
                                // interrupted; the break keeps the Canceled code and still reaches
                                // the count record, e.g. cancelling before the second of six items
                                // records 1 saved of 6.
                                break;
                            }
                            //// Progress
                            i++;
                            // The running index and the total are passed as the first and second
                            // format arguments of the resource text.
                            SetWaitingSubText(waitingDialog, string.Format(msgProgress, i, outboundTypeItemCount));
                            //// Save to DMS
                            this.SaveOutboundTypeToDms(item, outboundTypeEqualityComparer);
                            // Skipped when the insert throws, so only stored items are counted.
                            saveCount++;
                        }
                        catch (Exception ex)
                        {
                            if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                            {
                                // A DMS failure on one item becomes a warning naming the item
                                // through GetBez and the loop moves on; other exceptions leave the
                                // loop and reach the outer handlers.
                                this.ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(MasterDataTransfer.OpCodes.OutboundTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, ex, item.GetBez(this.ResourceDataManager));
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                    // Records saved versus total counts on transferResult after a full pass or a
                    // cancellation break.
                    this.ProtocolMasterDataTransferManager.ProtokollAndSetCounts(MasterDataTransfer.OpCodes.OutboundTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, saveCount, outboundTypeItemCount, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleOutboundType");
                }
                catch (DmsAppComponentsBusinessException x1)
                {
                    // Business exceptions from anywhere in the try block are logged as a write
                    // error, and the result is still returned normally.
                    this.ProtocolMasterDataTransferManager.ProtcolAndResultError(MasterDataTransfer.OpCodes.OutboundTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, x1, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundType_Write_Error");
                }
                catch (Exception x2)
                {
                    this.ProtocolMasterDataTransferManager.ProtcolAndResultError(MasterDataTransfer.OpCodes.OutboundTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, x2, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundType_Write_Error");
                    // Other exceptions, including those rethrown by the inner handlers, are always
                    // logged; only those the system-exception check recognizes are rethrown, the
                    // rest fall through to the return.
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
        /// Reports cancellation only when a dialog exists and its token has been signalled, and in
        /// that case also sets ResultCode to Canceled on the shared result.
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
        /// Does nothing for a null dialog, which lets the transfer run without any user interface.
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
        /// Removes all stored outbound types and returns a fresh TransferResult describing that
        /// step, which becomes the run's result.
        /// </summary>
        private TransferResult Delete()
        {
            using (DmsRecorder.RecordScope(Reasons.External, MasterDataTransfer.OpCodes.OutboundTypeMasterDataTransferManagerModule.Delete,
            null, Namespace.TraceCategory, this))
            {
                TransferResult transferResult = new TransferResult
                {
               };
                try
                {
                    this.OutboundTypePersistenceService.DeleteAllOutboundTypes();
                    // Set only when the delete returned; a DMS failure instead logs an error into
                    // this result for the caller's continuation check.
                    transferResult.ResultCode = ResultCode.Succeeded;
                }
                catch (Exception ex)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                    {
                        this.ProtocolMasterDataTransferManager.ProtcolAndResultError(MasterDataTransfer.OpCodes.OutboundTypeMasterDataTransferManagerModule.Delete, Namespace.TraceCategory, transferResult, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundType_Delete_Error");
                    }
                    else
                    {
                        // Non-DMS exceptions propagate to the outer catch blocks of
                        // ExecuteMasterDataTransfer.
                        throw;
                    }
                }
                return transferResult;
            }
        }

        /// <summary>
        /// Stores a newly created DTO instead of the source object, so only the fields assigned in
        /// SetRelevantData reach the store.
        /// </summary>
        private void SaveOutboundTypeToDms(IOutboundType outboundType,
            OutboundTypeEqualityComparer outboundTypeEqualityComparer)
        {
            
            using (DmsRecorder.RecordScope(Reasons.External, MasterDataTransfer.OpCodes.OutboundTypeMasterDataTransferManagerModule.SaveOutboundTypeToDms,
                null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(outboundType, nameof(outboundType));
                Guard.ArgumentNotNull(outboundTypeEqualityComparer, nameof(outboundTypeEqualityComparer));

                //// Get new Dto

                IOutboundType newOutboundType = DmsServiceProvider.GetDto<IOutboundType>(null);
                // The DTO is populated before it is handed to the insert call.
                this.SetRelevantData(newOutboundType, outboundType);
                this.OutboundTypePersistenceService.InsertOutboundType(newOutboundType);
            }
        }

        /// <summary>
        /// Stamps the target with SysModifyUser "transfer" and SysIndexState 0, then copies Name,
        /// Active and Guid from the source, so the stored copy keeps the source Guid.
        /// </summary>
        private void SetRelevantData(IOutboundType target, IOutboundType source)
        {
            using (DmsRecorder.RecordScope(Reasons.External, MasterDataTransfer.OpCodes.OutboundTypeMasterDataTransferManagerModule.SetRelevantData, 
                null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(target, nameof(target));
                Guard.ArgumentNotNull(source, nameof(source));
                
                
                target.SysModifyUser = "transfer";
                target.SysIndexState = 0;
                target.Name = source.Name;
                target.Active = source.Active;
                target.Guid = source.Guid;
            }
        }



        #endregion Private methods
    }
}
