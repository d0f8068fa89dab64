/*
 * Serves single requests for a client, an order or a case file. Each request first runs a master
 * data transfer for that one item through the orchestrator work item and then loads the result
 * from the persistence services. The orchestrator, the three persistence services and the trace
 * manager are each resolved from the injected work item on first use and then cached in a field.
 * All three methods share one frame: turn on DFL tracing, run the transfer, load and check the
 * data, and reset tracing in a finally block. Failures are recorded, may be passed to
 * ExceptionInfo.ShowException, and reach the caller as DmsAppComponentsWorkflowException unless
 * they are system exceptions.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.ExternalServices
{
    using System;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Interfaces.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Service for MasterDataTransfer between AufId and Central DMS.
    /// </summary>
    [Service(typeof(IDocTrayMasterDataTransferService))]
    public class DocTrayMasterDataTransferService : IDocTrayMasterDataTransferService
    {
        /// <summary>
        /// The container all dependencies are resolved from; the constructor sets it once, and
        /// every lazy property and every ShowException call uses it.
        /// </summary>
        private readonly WorkItem workItem;
        private IMasterDataTransferOrchestratorWorkItem masterDataTransferOrchestratorWorkItem;

        private IClientPersistenceService clientPersistenceService;
        private IOrderPersistenceService orderPersistenceService;
        private ICaseFilePersistenceService caseFilePersistenceService;

        private ITraceManager traceManager;


        /// <summary>
        /// Instance of the <see cref="IMasterDataTransferOrchestratorWorkItem"/> interface 
        /// </summary>
        private IMasterDataTransferOrchestratorWorkItem MasterDataTransferOrchestratorWorkItem
        {
            // Resolved on the first call and kept in the field, so later calls reuse the same
            // instance; the persistence properties below follow the same pattern.
            get { return this.masterDataTransferOrchestratorWorkItem ?? (this.masterDataTransferOrchestratorWorkItem = this.workItem.Services.Get<IMasterDataTransferOrchestratorWorkItem>(true)); }
        }

        private IClientPersistenceService ClientPersistenceService
        {
            get { return this.clientPersistenceService ?? (this.clientPersistenceService = this.workItem.Services.Get<IClientPersistenceService>(true)); }
        }

        private IOrderPersistenceService OrderPersistenceService
        {
            get { return this.orderPersistenceService ?? (this.orderPersistenceService = this.workItem.Services.Get<IOrderPersistenceService>(true)); }
        }

        private ICaseFilePersistenceService CaseFilePersistenceService
        {
            get
            {
                return this.caseFilePersistenceService ??
                       (this.caseFilePersistenceService = this.workItem.Services.Get<ICaseFilePersistenceService>(true));
            }
        }


        /// <summary>
        /// Accces to <see cref="ITraceManager"/> for tracing.
        /// </summary>
        private ITraceManager TraceManager
        {
            get
            {
                // Unlike the other properties, this calls Get without the true argument.
                // ActivateDflTracing and ResetDflTracing run on whatever it returns.
                return this.traceManager ?? (this.traceManager = this.workItem.Services.Get<ITraceManager>());
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocTrayMasterDataTransferService"/> class.
        /// </summary>
        /// <param name="workItem">workItem is injected by micro kernel</param>
        public DocTrayMasterDataTransferService([ServiceDependency] WorkItem workItem)
        {
            // Only stores the work item; nothing is resolved until a property is first read, so
            // construction does not need the other services yet.
            this.workItem = workItem;
        }

        /// <summary>
        /// Gets the client for specified client guid.
        /// Performs a masterdatatransfer for specified client guid.
        /// </summary>
        /// <param name="clientGuid">The GUID of the client.</param>
        /// <returns>Client for specified guid.</returns>
        public IClient GetClient(Guid clientGuid)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.BusinessOperations, OpCodes.DocTrayMasterDataTransferServiceModule.GetClient, null, Namespace.TraceCategory, this))
            {
                // Decides whether a caught non-system exception is passed to ShowException; it is
                // cleared only on the path where the transfer itself returns a non-Ok result.
                bool recordAsException = true;
                try
                {
                    // Paired with ResetDflTracing in the finally block, so tracing is switched off
                    // again on every return and exception path.
                    this.TraceManager.ActivateDflTracing();
                    IClient client;
                    // The transfer has to finish before the lookup, because the client is then
                    // read back from storage by the same GUID; all three methods pass false as the
                    // second argument.
                    var result = this.MasterDataTransferOrchestratorWorkItem.RunMasterDataTransferSingleClientOnly(clientGuid, false);
                    if (result.ResultCode == ResultCode.Ok)
                    {
                        // Use ClientPersistenceService to get the Client
                        client = this.ClientPersistenceService.GetClientByGuid(clientGuid);
                        // A successful transfer is not enough on its own: a missing client still
                        // ends in an exception, and because the flag is still true here, that
                        // exception is also passed to ShowException.
                        if (client == null)
                        {                            
                            scope.RecordInformation(
                                "Client does not exist in PELDEREL! ClientGuid: {0}",
                                clientGuid);
                            throw new DmsAppComponentsWorkflowException(
                                    $"{"Client does not exist in PELDEREL! ClientGuid: "}{clientGuid}");
                        }

                    }
                    else
                    {
                        // A non-Ok result throws without being shown, so the caller only gets the
                        // exception, whose message carries the client GUID.
                        recordAsException = false;
                        throw new DmsAppComponentsWorkflowException(
                                $"Masterdatatranfer for client does not succeed! ClientGuid: {clientGuid}");
                    }

                    // Return client information
                    scope.SetScopeReturnValue(client);
                    return client;
                }
                catch (Exception ex)
                {
                    // Every exception is recorded before it is classified, including the ones
                    // thrown on purpose above.
                    DmsRecorder.RecordError(Reasons.BusinessOperations, OpCodes.DocTrayMasterDataTransferServiceModule.GetClient, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        // System exceptions are rethrown unchanged and are never shown or wrapped.
                        throw;
                    }
                    else 
                    { 
                        if (recordAsException)
                        {
                            ExceptionInfo.ShowException(this.workItem, ex, null);
                        }

                        // Workflow exceptions, including those created above, keep their original
                        // message and stack trace; anything else is wrapped with the client GUID,
                        // with the original as the inner exception.
                        if (DmsExceptionHelper.IsOfType<DmsAppComponentsWorkflowException>(ex))
                        {
                            throw;
                        }
                        else 
                        { 
                            throw new DmsAppComponentsWorkflowException(
                                        $"Error during client and order transfer! ClientGuid: {clientGuid}", ex);
                        }
                    }
                }
                finally
                {
                    this.TraceManager.ResetDflTracing();
                }
            }
        }

        /// <summary>
        /// Gets the client for specified client guid.
        /// Performs a masterdatatransfer for specified client guid and order information
        /// where year, number consists of year and running number.
        /// </summary>
        /// <param name="clientGuid">The GUID of the client.</param>
        /// <param name="yearNumber">year and running number e.g. "2011  999994"</param>
        /// <returns>Client for specified clientGuid and number.</returns>
        public IOrder GetClientAndOrder(Guid clientGuid, string yearNumber)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.BusinessOperations, OpCodes.DocTrayMasterDataTransferServiceModule.GetClientAndOrder, null, Namespace.TraceCategory, this))
            {
                bool recordAsException = true;
                try
                {
                    this.TraceManager.ActivateDflTracing();

                    // Ensure that order information is not null.  It may be valid for them to be empty.
                    if (yearNumber == null)
                    {
                        // Turning null into an empty string means the orchestrator always gets a
                        // string, and the empty case below returns a blank order instead of
                        // failing.
                        yearNumber = string.Empty;
                    }

                    IOrder order;
                    // Transfers the client together with the order identified by yearNumber, for
                    // example "2011  999994"; the order lookup below uses the same yearNumber
                    // after the null check.
                    var result = this.MasterDataTransferOrchestratorWorkItem.RunMasterDataTransferSingleClientAndOrder(clientGuid, yearNumber, false);
                    if (result.ResultCode == ResultCode.Ok)
                    {
                        // Use ClientPersistenceService to get the Client
                        IClient client = this.ClientPersistenceService.GetClientByGuid(clientGuid);
                        // The client is checked before the order, so a missing client fails with
                        // the client GUID in the message even when an order number was given.
                        if (client == null)
                        {                            
                            string exceptionMessage = string.Format("Client does not exist in PELDEREL! ClientGuid: {0}", clientGuid);
                            scope.RecordInformation(exceptionMessage);
                            throw new DmsAppComponentsWorkflowException(exceptionMessage);
                        }
                        else
                        {
                            // Now get the corresponding order
                            if (!string.IsNullOrEmpty(yearNumber))
                            {
                                // The order is looked up by yearNumber alone, not by client; the
                                // client found above is attached to it afterwards. An empty
                                // yearNumber instead yields a new IOrder from
                                // DmsServiceProvider.GetDto that carries only the client.
                                order = this.OrderPersistenceService.GetOrderByYearNumber(yearNumber);
                                if (order == null)
                                {
                                    string exceptionMessage = string.Format("Order does not exist in PELDEREL! YearNumber: {0}", yearNumber);
                                    scope.RecordInformation(exceptionMessage);
                                    throw new DmsAppComponentsWorkflowException(exceptionMessage);
                                }
                            }
                            else
                            {
                                // Get an empty order instance.
                                order = DmsServiceProvider.GetDto<IOrder>();
                            }

                            // Add client for this order
                            order.Client = client;

                        }

                    }
                    else
                    {
                        // As in GetClient, a failed transfer result is rethrown without being
                        // shown; the message holds both the GUID and yearNumber after the null
                        // check.
                        recordAsException = false;
                        throw new DmsAppComponentsWorkflowException(
                                $"Masterdatatranfer for client and order does not succeed! ClientGuid: {clientGuid} YearNumber: {yearNumber}");
                    }

                    // Return order information (with client)
                    scope.SetScopeReturnValue(order);
                    return order;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.BusinessOperations, OpCodes.DocTrayMasterDataTransferServiceModule.GetClientAndOrder, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                    else 
                    { 
                        if (recordAsException)
                        {
                            ExceptionInfo.ShowException(this.workItem, ex, null);
                        }

                        if (DmsExceptionHelper.IsOfType<DmsAppComponentsWorkflowException>(ex))
                        {
                            throw;
                        }
                        else 
                        { 
                            // Unexpected non-system errors are wrapped, so this method throws only
                            // DmsAppComponentsWorkflowException or a system exception.
                            throw new DmsAppComponentsWorkflowException(
                                $"Error during client and order transfer! ClientGuid: {clientGuid} YearNumber: {yearNumber}", ex);
                        }
                    }
                }
                finally
                {
                    this.TraceManager.ResetDflTracing();
                }
            }
        }

        /// <summary>
        /// Gets the casefile for the specified guid.
        /// </summary>
        /// <param name="guid">The GUId of the casefile</param>
        /// <returns>casefile</returns>
        public ICaseFile GetCaseFile(Guid guid)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.BusinessOperations, OpCodes.DocTrayMasterDataTransferServiceModule.GetCaseFile, null, Namespace.TraceCategory, this))
            {
                // The flag matters less here than in the other methods: the workflow check in the
                // catch block runs first, so the flag only applies to exceptions that are neither
                // system nor workflow exceptions.
                bool recordAsException = true;
                try
                {
                    this.TraceManager.ActivateDflTracing();
                    ICaseFile caseFile;
                    // The case file is transferred by its GUID and then read back by the same
                    // GUID; no separate transfer call is made here for its client or order.
                    var result = this.MasterDataTransferOrchestratorWorkItem.RunMasterDataTransferSingleCaseFile(guid, false);
                    if (result.ResultCode == ResultCode.Ok)
                    {
                        caseFile = CaseFilePersistenceService.GetCaseFileByGuid(guid);
                        if (caseFile == null)
                        {
                            scope.RecordInformation(
                                "CaseFile does not exist in PELDEREL! CaseFileGuid: {0}", guid);

                            throw new DmsAppComponentsWorkflowException(
                                $"{@"CaseFile does not exist in PELDEREL! CaseFileGuid: "}{guid}");
                        }

                        // Get client & order of the casefile
                        string clientIdentifier = caseFile.Client.Identifier;
                        // The client on the loaded case file is replaced by the full record found
                        // by its identifier; an empty identifier leaves the loaded client object
                        // in place.
                        if (!string.IsNullOrEmpty(clientIdentifier))
                        {
                            // Use ClientPersistenceService to get the Client
                            var client = ClientPersistenceService.GetClientById(clientIdentifier);
                            // This lookup is by identifier rather than GUID, so a missing match
                            // fails with the identifier in the message.
                            if (client == null)
                            {
                                string exceptionMessage = string.Format("Client does not exist in PELDEREL! ClientIdentifier: {0}", clientIdentifier);
                                scope.RecordInformation(exceptionMessage);
                                throw new DmsAppComponentsWorkflowException(exceptionMessage);
                            }

                            caseFile.Client = client;
                        }

                        // The order is resolved the same way, by yearNumber; an empty yearNumber
                        // keeps the order object that came with the case file.
                        string yearNumber = caseFile.Order.YearNumber;
                        if (!string.IsNullOrEmpty(yearNumber))
                        {
                            var order = OrderPersistenceService.GetOrderByYearNumber(yearNumber);
                            if (order == null)
                            {
                                string exceptionMessage = string.Format("Order does not exist in PELDEREL! YearNumber: {0}", yearNumber);
                                scope.RecordInformation(exceptionMessage);
                                throw new DmsAppComponentsWorkflowException(exceptionMessage);
                            }

                            caseFile.Order = order;
                        }
                    }
                    else
                    {
                        // A non-Ok transfer result ends here with the case file GUID in the
                        // message, before any lookup is attempted.
                        recordAsException = false;
                        throw new DmsAppComponentsWorkflowException(
                                $"{@"Masterdatatranfer for casefile does not succeed! CaseFileGuid: "}{guid}");
                    }

                    scope.SetScopeReturnValue(caseFile);
                    return caseFile;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.BusinessOperations, OpCodes.DocTrayMasterDataTransferServiceModule.GetCaseFile, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }
                    
                    // Unlike GetClient and GetClientAndOrder, workflow exceptions are rethrown
                    // before the ShowException check, so the not-found and failed-transfer cases
                    // above are only recorded and rethrown, never shown.
                    if (DmsExceptionHelper.IsOfType<DmsAppComponentsWorkflowException>(e))
                    {
                        throw;
                    }

                    // Only exceptions that are neither system nor workflow exceptions reach this
                    // point. The flag is cleared only just before a workflow exception is thrown,
                    // so these exceptions are shown and then wrapped with the case file GUID.
                    if (recordAsException)
                    {
                        ExceptionInfo.ShowException(workItem, e, null);
                    }
                    
                    throw new DmsAppComponentsWorkflowException(
                                $"{@"Error during case file transfer! CaseFileGuid: "}{guid}", e);
                }
                finally
                {
                    // Runs after the catch block has rethrown or wrapped, so tracing is reset even
                    // when the exception escapes.
                    this.TraceManager.ResetDflTracing();
                }
            }
        }


    }
}
