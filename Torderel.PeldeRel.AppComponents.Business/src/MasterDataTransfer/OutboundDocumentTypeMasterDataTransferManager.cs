/*
 * Copies every outbound document type from the addressor/recipient data provider into the DMS
 * persistence service, replacing whatever the DMS held before. ExecuteMasterDataTransfer drives
 * the run: it writes the protocol header, calls Delete, reads all source types, then for each one
 * builds a fresh DTO through SaveOutboundDocumentTypeToDms and SetRelevantData and inserts it. One
 * TransferResult carries the outcome through these steps, and CheckWaitingCanceled can mark it
 * canceled. The optional wait dialog receives progress text and is checked for cancellation. The
 * services are looked up lazily from the injected work item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.AppComponents.Business.Extensions.DataContract;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Namespace = Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.Namespace;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    /// <summary>
    /// Business logic for the master data transfer of outbound document types into the dms.
    /// </summary>
    /// <remarks>
    /// The different method calls are performed via <see cref="ExecuteMasterDataTransfer"/> in the following sequence:<br/>
    /// <see cref="Delete"/><br/>
    /// <see cref="SaveOutboundDocumentTypeToDms"/><br/>
    /// </remarks>
    [Service(typeof(IOutboundDocumentTypeMasterDataTransferManager))]
    public sealed class OutboundDocumentTypeMasterDataTransferManager : IOutboundDocumentTypeMasterDataTransferManager
    {
        /// <summary>
        /// Injected by the plug-in model and the only source for the services resolved by the
        /// properties below.
        /// </summary>
        private readonly WorkItem workItem;
        private IResourceDataManager _resourceDataManager;
        private IInboundOutboundAddressorRecipientsDataProvider _inboundOutboundAddressorRecipientsDataProvider;
        private IOutboundDocumentTypePersistenceService _outboundDocumentTypePersistenceService;

        private IProtocolMasterDataTransferManager _protocolMasterDataTransferManager;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// C'tor is called by the plug-in model.<br/>
        /// <br/>
        /// ATTENTION: don't change the API of the c'tor or its visibility (public).
        /// </remarks>
        /// <param name="workItem">The work item of the component. <br/>
        ///     Injected automatically by the plug-in model.</param>
        public OutboundDocumentTypeMasterDataTransferManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each property resolves its service from the work item on first use and caches it in the
        /// backing field, so later calls reuse the same instance.
        /// </summary>
        private IResourceDataManager ResourceDataManager => _resourceDataManager ?? ( _resourceDataManager = workItem.Services.Get<IResourceDataManager>( true ));

        private IOutboundDocumentTypePersistenceService OutboundDocumentTypePersistenceService => _outboundDocumentTypePersistenceService ?? ( _outboundDocumentTypePersistenceService = workItem.Services.Get<IOutboundDocumentTypePersistenceService>( true ));

        private IInboundOutboundAddressorRecipientsDataProvider InboundOutboundAddressorRecipientsDataProvider => _inboundOutboundAddressorRecipientsDataProvider ?? ( _inboundOutboundAddressorRecipientsDataProvider = workItem.Services.Get<IInboundOutboundAddressorRecipientsDataProvider>( true ));

        private IProtocolMasterDataTransferManager ProtocolMasterDataTransferManager => _protocolMasterDataTransferManager ?? ( _protocolMasterDataTransferManager = workItem.Services.Get<IProtocolMasterDataTransferManager>( true ));
        #endregion

        #region Public methods

        /// <summary>
        /// Executes master data transfer for <see cref="IOutboundDocumentType"/>.
        /// </summary>
        /// <param name="waitingDialog">The waiting dialog that is optionally shown during the operation.</param>
        /// <returns>The result of the transfer operation.</returns>
        public TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog)
        {
            // The recorder scope covers the whole run and is disposed on every return path,
            // including the early returns after Delete and after reading.
            using (DmsRecorder.RecordScope(Reasons.TERMINATION, OpCodes.OutboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, null, Namespace.TraceCategory, this))
            {
                TransferResult result = new TransferResult();

                try
                {
                    // The protocol header is written before any deletion, so the protocol has a
                    // heading even when the run stops early.
                    ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OutboundDocumentType_Header_All");

                    string readProgress = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundDocumentType_Read_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    SetWaitingSubText(waitingDialog, readProgress);

                    // The result from Delete replaces the initial object. From here on, every
                    // protocol call, count and cancellation flag applies to the instance that
                    // Delete created.
                    result = Delete();

                    // If the deletion result does not allow further work, the run ends here and
                    // nothing is read or inserted.
                    if (!result.CheckContinueWorkAllowed())
                    {
                        return result;
                    }

                    // Starts as null so that it stays null when reading fails with a DMS
                    // exception.
                    IEnumerable<IOutboundDocumentType> outboundDocumentTypes = null;
                    try
                    {
                        outboundDocumentTypes = InboundOutboundAddressorRecipientsDataProvider.GetAllOutboundDocumentTypes();
                    }
                    catch (Exception ex)
                    {
                        // Only DMS exceptions are recorded as a read error. Any other exception is
                        // rethrown and ends up in the outer catch blocks below.
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        {
                            ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.OutboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundDocumentType_Read_Result_Error");
                        }
                        else
                        {
                            throw;
                        }
                    }

                    // Checked a second time because the read error recorded above may make the
                    // result disallow further work.
                    if (!result.CheckContinueWorkAllowed())
                    {
                        return result;
                    }

                    // A single comparer is created and passed to every save.
                    // SaveOutboundDocumentTypeToDms requires it to be non-null.
                    OutboundDocumentTypeEqualityComparer outboundDocumentTypeEqualityComparer = new OutboundDocumentTypeEqualityComparer();
                    int numberOfDocumentTypesProceeded = 0;
                    // Reuses the sequence when it is already an array and otherwise materializes
                    // it once. A null sequence, such as after a tolerated read failure, becomes an
                    // empty array, so the loop runs zero times and the counts become 0 of 0.
                    IOutboundDocumentType[] outboundDocumentTypeArray = outboundDocumentTypes as IOutboundDocumentType[] ?? outboundDocumentTypes?.ToArray() ?? new IOutboundDocumentType[0];
                    int numberOfDocumentTypes = outboundDocumentTypeArray.Count();
                    int numberOfDocumentTypesReallyTransfered = 0;
                    string writeProgress = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundDocumentType_Write_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    foreach (IOutboundDocumentType outboundDocumentType in outboundDocumentTypeArray)
                    {
                        try
                        {
                            // Cancellation is checked before the counters change. For example,
                            // with 10 types and a cancel before the 4th, three are transferred and
                            // the protocol reports 3 of 10.
                            if (CheckWaitingCanceled(waitingDialog, result))
                            {
                                break;
                            }

                            // Counts attempts and is used only for the progress text. The format
                            // receives the current position and the total, for example 2 and 5.
                            numberOfDocumentTypesProceeded++;
                            SetWaitingSubText(waitingDialog, string.Format(writeProgress, numberOfDocumentTypesProceeded, numberOfDocumentTypes));
                            SaveOutboundDocumentTypeToDms(outboundDocumentType, outboundDocumentTypeEqualityComparer);
                            // Reached only when the save did not throw. If 1 of 5 types fails with
                            // a DMS exception, the loop goes on and the final count is 4 of 5.
                            numberOfDocumentTypesReallyTransfered++;
                        }
                        catch (Exception ex)
                        {
                            if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                            {
                                // A DMS failure on one item is recorded as a warning named by
                                // GetBez, and the loop continues with the next item.
                                ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.OutboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, ex, outboundDocumentType.GetBez(ResourceDataManager));
                            }
                            else
                            {
                                // A non-DMS exception leaves the loop and the outer try, so no
                                // counts are written.
                                throw;
                            }
                        }
                    }

                    // Runs after the loop ends, whether it completed or was canceled, and reports
                    // the successful inserts against the total read.
                    ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OpCodes.OutboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, numberOfDocumentTypesReallyTransfered, numberOfDocumentTypes, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleOutboundDocumentType");
                }
                catch (DmsAppComponentsBusinessException dmsAppComponentsBusinessException)
                {
                    // A business exception is recorded as a write error and the result is returned
                    // normally.
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.OutboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, dmsAppComponentsBusinessException, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundDocumentType_Write_Error");
                }
                catch (Exception ex)
                {
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.OutboundDocumentTypeMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundDocumentType_Write_Error");

                    // Other exceptions are also recorded. Only those classed as system exceptions
                    // are rethrown; all others are swallowed so that the caller receives the
                    // result instead.
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// With no dialog the run can never be canceled. When cancellation is requested, this sets
        /// CANCELED on the passed result before reporting true, so the caller only needs to break.
        /// </summary>
        private bool CheckWaitingCanceled( IWaitDialog waitingDialog, TransferResult transferResult )
        {
            if ( waitingDialog != null )
            {
                if ( waitingDialog.CancellationToken.IsCancellationRequested )
                {
                    transferResult.ResultCode = ResultCode.CANCELED;
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Sets the waiting subtext.
        /// </summary>
        private void SetWaitingSubText( IWaitDialog waitDialog, string subText )
        {
            // The dialog is optional, so every progress update is skipped when it is null.
            if ( waitDialog == null )
            {
                return;
            }

            waitDialog.SubStatusText = subText;
        }

        /// <summary>
        /// Deletes all outbounddocumenttype's in the dms.
        /// </summary>
        private TransferResult Delete()
        {
            // Works on its own new result. SUCCESS is set only when DeleteAllOutboundDocumentTypes
            // returns without throwing.
            using (DmsRecorder.RecordScope(Reasons.ENDOFSCOPE, OpCodes.OutboundDocumentTypeMasterDataTransferManagerModule.Delete, null, Namespace.TraceCategory, this))
            {
                TransferResult result = new TransferResult();
                try
                {
                    OutboundDocumentTypePersistenceService.DeleteAllOutboundDocumentTypes();
                    result.ResultCode = ResultCode.SUCCESS;
                }
                catch (Exception exception)
                {
                    // A DMS exception is recorded as a delete error on the result, and the caller
                    // decides from that result whether to continue. Other exceptions propagate to
                    // the outer handlers in ExecuteMasterDataTransfer.
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.OutboundDocumentTypeMasterDataTransferManagerModule.Delete, Namespace.TraceCategory, result, exception, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_OutboundDocumentType_Delete_Error");
                    }
                    else
                    {
                        throw;
                    }
                }

                return result;
            }
        }

        private void SaveOutboundDocumentTypeToDms(IOutboundDocumentType outboundDocumentType, OutboundDocumentTypeEqualityComparer outboundDocumentTypeEqualityComparer)
        {
            using (DmsRecorder.RecordScope(Reasons.ENDOFSCOPE, OpCodes.OutboundDocumentTypeMasterDataTransferManagerModule.SaveOutboundDocumentTypeToDms, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(outboundDocumentType, "outboundDocumentType");
                Guard.ArgumentNotNull(outboundDocumentTypeEqualityComparer, "outboundDocumentTypeEqualityComparer");

                // The inserted entry is a new DTO filled from the source, so the source object
                // read from the provider is never passed to the persistence service itself.
                IOutboundDocumentType dmsItem = DmsServiceProvider.GetDto<IOutboundDocumentType>(null);

                SetRelevantData(dmsItem, outboundDocumentType);
                OutboundDocumentTypePersistenceService.InsertOutboundDocumentType(dmsItem);
            }
        }
        #endregion

        #region Setting Methods
        /// <summary>
        /// Copies only Number, Name and Guid. Every other field of the target keeps whatever value
        /// GetDto gave it.
        /// </summary>
        private void SetRelevantData(IOutboundDocumentType target, IOutboundDocumentType source)
        {
            using (DmsRecorder.RecordScope(Reasons.ENDOFSCOPE, OpCodes.OutboundDocumentTypeMasterDataTransferManagerModule.SetRelevantData, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(target, "target");
                Guard.ArgumentNotNull(source, "source");

                // Every transferred entry is stamped with the same modify user and an index state
                // of 0, whatever values the source holds.
                target.SysModifyUser = "transfer";
                target.SysIndexState = 0;
                target.Number = source.Number;
                target.Name = source.Name;
                // The Guid is copied from the source rather than newly created, so each DMS entry
                // keeps its source identity across repeated transfers.
                target.Guid = source.Guid;
            }
        }
        #endregion
    }
}
