/*
 * Transfers client master data from a client data provider into the document management store,
 * either one client chosen by guid or number or a filtered set. ExecuteMasterDataTransfer checks
 * the options and routes to TransferSingleClient or TransferMultipleClients. These paths read the
 * clients and their client groups, give each client its group name, and swap its company, branch
 * and subject group for cached objects. They then either compare and insert or update each client,
 * or serialise packages to XML for one bulk save per package. Every stage writes into the shared
 * TransferResult through the protocol manager and checks the wait dialog's cancellation token
 * between steps. At the end, missing client groups are inserted by name and the client relations
 * of case files, orders and employees are refreshed.
 */
using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.Comparer;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Saperion.Interfaces;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    /// <summary>
    /// Exposed through the Service attribute under IClientMasterDataTransferManager. Every
    /// collaborator is pulled from the work item's service collection rather than passed in, so the
    /// WorkItem is the only constructor dependency.
    /// </summary>
    [Service(typeof(IClientMasterDataTransferManager))]
    public sealed class ClientMasterDataTransferManager : IClientMasterDataTransferManager
    {
        #region Constructor

        /// <summary>
        /// Only stores the work item and resolves nothing here. Each service is looked up later, on
        /// first use of its property.
        /// </summary>
        public ClientMasterDataTransferManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Each of the following properties resolves its service from the work item on first access
        /// and keeps it in the matching private field, so later calls reuse that instance. A code
        /// path that never touches a service never looks it up.
        /// </summary>
        private IResourceDataManager ResourceDataManager
        {
            get { return _resourceDataManager ?? (_resourceDataManager = workItem.Services.Get <IResourceDataManager>(true)); }
        }

        private ICaseFilePersistenceService CaseFilePersistenceService
        {
            get { return _caseFilePersistenceService ?? (_caseFilePersistenceService = workItem.Services.Get <ICaseFilePersistenceService>(true)); }
        }

        private IClientPersistenceService ClientPersistenceService
        {
            get { return _clientPersistenceService ?? (_clientPersistenceService = workItem.Services.Get <IClientPersistenceService>(true)); }
        }

        private IClientGroupPersistenceService ClientGroupPersistenceService
        {
            get { return _clientGroupPersistenceService ?? (_clientGroupPersistenceService = workItem.Services.Get <IClientGroupPersistenceService>(true)); }
        }

        private IEmployeePersistenceService EmployeePersistenceService
        {
            get { return _employeePersistenceService ?? (_employeePersistenceService = workItem.Services.Get <IEmployeePersistenceService>(true)); }
        }

        private IOrderPersistenceService OrderPersistenceService
        {
            get { return _orderPersistenceService ?? (_orderPersistenceService = workItem.Services.Get <IOrderPersistenceService>(true)); }
        }

        private IPropertyPersistenceService PropertyPersistenceService
        {
            get { return _propertyPersistenceService ?? (_propertyPersistenceService = workItem.Services.Get <IPropertyPersistenceService>(true)); }
        }

        private IClientDataProvider ClientDataProvider
        {
            get { return _clientDataProvider ?? (_clientDataProvider = workItem.Services.Get <IClientDataProvider>(true)); }
        }

        private IConfigurationService ConfigurationService
        {
            get { return _configurationService ?? (_configurationService = workItem.Services.Get <IConfigurationService>(true)); }
        }

        private IProtocolMasterDataTransferManager ProtocolMasterDataTransferManager
        {
            get { return _protocolMasterDataTransferManager ?? (_protocolMasterDataTransferManager = workItem.Services.Get <IProtocolMasterDataTransferManager>(true)); }
        }

        private IMasterDataTransferCacheManager MasterDataTransferCacheManager
        {
            get { return _masterDataTransferCacheManager ?? (_masterDataTransferCacheManager = workItem.Services.Get <IMasterDataTransferCacheManager>(true)); }
        }

        private IMasterDataTransferEnvironmentService MasterDataTransferEnvironmentService
        {
            get { return _masterDataTransferEnvironmentService ?? (_masterDataTransferEnvironmentService = workItem.Services.Get <IMasterDataTransferEnvironmentService>(true)); }
        }

        #endregion Properties

        #region IClientMasterDataTransferManager Members

        public TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions)
        {
            // Everything inside, including the early returns, runs within one recorder scope for
            // this operation.
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.ExecuteMasterDataTransfer, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(dataTransferOptions, "DataTransferOptions");

                var transferResult = new TransferResult();

                try
                {
                    // When client transfer is switched off, the result comes back untouched, with
                    // no protocol header and no counts.
                    if (!dataTransferOptions.Clients)
                    {
                        return (transferResult);
                    }

                    // FilterOrders is required here even though the client transfer itself reads
                    // only FilterClients. A null value makes the guard throw, and that exception
                    // falls into the handlers below.
                    Guard.ArgumentNotNull(dataTransferOptions.FilterOrders, "DataTransferOptions.FilterOrders");

                    if (dataTransferOptions.FilterClients.SpecificClient)
                    {
                        // Both search keys are checked because GetClient tries the guid first and
                        // the number second. A whitespace-only number passes this test, matches
                        // neither branch in GetClient and ends as an unsuccessful single-transfer
                        // entry.
                        if ((dataTransferOptions.FilterClients.SearchClientGuid == Guid.Empty) && (string.IsNullOrEmpty(dataTransferOptions.FilterClients.SearchClientNumber)))
                        {
                            return (transferResult);
                        }

                        return (TransferSingleClient(waitingDialog, dataTransferOptions, transferResult));
                    }

                    return (TransferMultipleClients(waitingDialog, dataTransferOptions, transferResult));
                }
                catch (DmsAppComponentsBusinessException dmsAppComponentsBusinessException)
                {
                    // Business exceptions from either path are written into the result as errors,
                    // and the partly filled result is still returned below.
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.ClientMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, dmsAppComponentsBusinessException, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Write_Result_Error");
                }
                catch (Exception exception)
                {
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.ClientMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, exception, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Write_Result_Error");

                    // Other exceptions are protocolled the same way. Only those DmsExceptionHelper
                    // classifies as system exceptions are rethrown with their original stack; all
                    // others are swallowed so the caller still gets the result.
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }
                }

                return (transferResult);
            }
        }

        #endregion IClientMasterDataTransferManager Members

        #region Private Methods

        /// <summary>
        /// Reads the TransClientXml property. Only a stored value of exactly 1 selects the XML
        /// package path; every other value selects the per-client path. A read failure is recorded
        /// and, unless it is a system exception, rethrown as a business exception that the caller
        /// does not catch, so it ends the run in ExecuteMasterDataTransfer.
        /// </summary>
        private bool TransferClientAsXml()
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.TransferClientAsXml, null, Namespace.TraceCategory, this))
            {
                try
                {
                    bool transferClientAsXml = (PropertyPersistenceService.GetProperty("TransClientXml", 1, true) == 1);
                    scope.SetScopeReturnValue(transferClientAsXml);
                    return (transferClientAsXml);
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.TransferClientAsXml, Namespace.TraceCategory, exception);

                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }

                    throw new DmsAppComponentsBusinessException("Value 'TransClientXml' could not be read from table 'u_dms_eigenschaften'!", exception);
                }
            }
        }

        /// <summary>
        /// Reads the number of clients per XML package, ClientPackSizeXml. The value is both the
        /// buffer capacity and the flush threshold in TransferMultipleClients: with 10000 and 25000
        /// clients the packages hold 10000, 10000 and a final 5000. A value of 0 makes every client
        /// its own package, because the threshold test is greater-or-equal.
        /// </summary>
        private int PackageSizeXml()
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.PackageSizeXml, null, Namespace.TraceCategory, this))
            {
                try
                {
                    int packageSizeXml = PropertyPersistenceService.GetProperty("ClientPackSizeXml", 10000, true);
                    scope.SetScopeReturnValue(packageSizeXml);
                    return (packageSizeXml);
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.PackageSizeXml, Namespace.TraceCategory, exception);

                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }

                    throw new DmsAppComponentsBusinessException("Value 'ClientPackSizeXml' could not be read from table 'u_dms_eigenschaften'!", exception);
                }
            }
        }

        /// <summary>
        /// Serialises the clients as a list of ClientXml objects, one per client, for the bulk
        /// save. A null input is treated as an empty list and yields the XML of an empty list,
        /// never null. Only what ClientXml serialises ends up in the text, so a field copied by
        /// TransferClientData on the per-client path reaches the XML path only if ClientXml carries
        /// it too.
        /// </summary>
        public string ClientListToXml(IEnumerable <IClient> clientList)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.ClientListToXml, null, Namespace.TraceCategory, this))
            {
                string xmlClientList;

                var clientForXmlList = new List <ClientXml>();

                if (clientList == null)
                {
                    clientList = new List <IClient>(0);
                }

                foreach (IClient iclient in clientList)
                {
                    var clientXml = new ClientXml(iclient);
                    clientForXmlList.Add(clientXml);
                }

                try
                {
                    using (var writer = new StringWriter(CultureInfo.InvariantCulture))
                    {
                        var settings = new XmlWriterSettings();
                        // No XML declaration is written, so the text starts directly at the list's
                        // root element. CheckCharacters is off, so characters not legal in XML are
                        // written instead of making the writer throw.
                        settings.OmitXmlDeclaration = true;
                        settings.CheckCharacters    = false;

                        // Mapping the empty prefix to the empty namespace stops XmlSerializer from
                        // adding its default xsi and xsd namespace declarations to the root
                        // element.
                        var namespaces = new XmlSerializerNamespaces();
                        namespaces.Add("", "");

                        var serialiser = new XmlSerializer(typeof(List <ClientXml>));
                        var xmlWriter  = XmlWriter.Create(writer, settings);
                        serialiser.Serialize(xmlWriter, clientForXmlList, namespaces);
                        xmlClientList = writer.ToString();
                    }
                }
                catch (Exception exception)
                {
                    // Serialisation errors are recorded at error level and, unless they are system
                    // exceptions, wrapped in a business exception. SaveClientPackageAsXml then
                    // dumps and protocols them.
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.ClientMasterDataTransferManagerModule.ClientListToXml, Namespace.TraceCategory, exception);

                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }

                    throw new DmsAppComponentsBusinessException("Error while generate xml for clients.", exception);
                }

                return (xmlClientList);
            }
        }

        #region TransferMultipleClients

        /// <summary>
        /// Bulk path for every filter except a specific client. It reads the clients, then stops if
        /// the read gave no list or the run must not continue. For an empty list it protocols zero
        /// counts and stops. Otherwise it reads the client groups, checks cancellation again and
        /// writes either in XML packages or client by client. Both write branches end with counts,
        /// missing client groups and the all-clients timestamp, and their finally blocks refresh
        /// relations once a success has been counted.
        /// </summary>
        private TransferResult TransferMultipleClients(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.TransferMultipleClients, null, Namespace.TraceCategory, this))
            {
                var clientList = GetClientList(waitingDialog, dataTransferOptions, transferResult);
                // A null list means the filter had nothing to read (case-file filter, empty guid
                // list, unknown filter) or the read failed and was already protocolled. The result
                // is returned without count entries.
                if (clientList == null)
                {
                    return (transferResult);
                }

                // The return value is not needed here: CheckWaitingCanceled sets the result code
                // on cancellation, and the result's own CheckContinueWorkAllowed decides whether
                // to go on.
                CheckWaitingCanceled(waitingDialog, transferResult);
                if (!transferResult.CheckContinueWorkAllowed())
                {
                    return (transferResult);
                }

                int  updateCount   = 0;
                int  saveCount     = 0;

                // The provider may return a lazy sequence. Materialising it once means the count,
                // the progress text and the loop all work on the same clients without reading the
                // source twice.
                var clients            = clientList as IClient[] ?? clientList.ToArray();
                var clientCount        = clients.Count();

                // With no clients the protocol still gets a zero-count entry, and nothing else
                // happens: no groups are read or saved and the TransAllClientsOk timestamp is not
                // set.
                if (clientCount == 0)
                {
                    ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OpCodes.ClientMasterDataTransferManagerModule.TransferMultipleClients, Namespace.TraceCategory, transferResult, updateCount, saveCount, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleClient");
                    return (transferResult);
                }

                // Client groups are fetched once for the whole run and matched to each client by
                // guid in SetClientGroupToClient. This method never returns null, so the array
                // built from it always exists.
                var clientGroupForList = GetClientGroupForClientList(waitingDialog, dataTransferOptions, transferResult);

                CheckWaitingCanceled(waitingDialog, transferResult);
                if (!transferResult.CheckContinueWorkAllowed())
                {
                    return (transferResult);
                }

                // The XML decision is read once per run and outside both branches' try blocks, so
                // a failed property read ends the run before any client is written and without the
                // relation refresh.
                var transferAsXml         = TransferClientAsXml();
                // usedClientGroups collects each distinct group name assigned during the loop.
                // After all clients are written, SaveClientGrouptoDms inserts those names not yet
                // stored. clientComparer is used only by the per-client branch.
                var usedClientGroups      = new List <string>();
                var clientComparer        = new ClientEqualityComparer();
                var clientGroupForClients = clientGroupForList as IClientGroupForClient[] ?? clientGroupForList.ToArray();
                // The progress text is a format string filled with the running number and the
                // total; for the 3rd of 250 clients the arguments are 3 and 250.
                var waitSubText           = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Write_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                if (transferAsXml)
                {
                    try
                    {
                        var packageSizeXml    = PackageSizeXml();
                        var partialCount      = 0;
                        var waitSubTextWriteXml  = ResourceDataManager.Get <string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Write_AsXml_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                        // Package buffer. A client is added only after its group and referenced
                        // data are set, and the buffer is replaced after each flush, so each
                        // client is sent in one package only.
                        var clientForXmlList = new List <IClient>(packageSizeXml);

                        foreach (IClient client in clients)
                        {
                            try
                            {
                                // Cancellation breaks out of the loop without skipping what
                                // follows it. The partial package is still flushed and counts and
                                // groups are still protocolled, while the Canceled result code
                                // keeps SetPropertyTransAllClientsOk from stamping the time.
                                if (CheckWaitingCanceled(waitingDialog, transferResult))
                                {
                                    break;
                                }

                                // updateCount counts clients visited, including ones that fail
                                // later, and drives the progress text. saveCount grows only when a
                                // whole package has been saved.
                                updateCount++;
                                SetWaitingSubText(waitingDialog, String.Format(waitSubText, updateCount, clientCount));

                                SetClientGroupToClient(client, usedClientGroups, clientGroupForClients);
                                // Referenced data is resolved before the client enters the buffer,
                                // so ClientXml is later built from the client with its cached
                                // references already in place.
                                GetActualReferencedData(client, dataTransferOptions.RefreshReferencedDataFromDataProvider);
                                clientForXmlList.Add(client);
                                partialCount++;

                                // Flush when the buffer reaches the package size.
                                // SaveClientPackageAsXml returns the old count if the package
                                // fails, so a failed package of 10000 leaves saveCount unchanged
                                // and none of its clients enter the cache.
                                if (partialCount >= packageSizeXml)
                                {
                                    saveCount = SaveClientPackageAsXml(waitingDialog, waitSubTextWriteXml, clientForXmlList, saveCount, transferResult);
                                    clientForXmlList = new List <IClient>(packageSizeXml);
                                    partialCount = 0;
                                }
                            }
                            catch (Exception exception)
                            {
                                // A DMS exception while preparing one client becomes a warning
                                // naming that client, and the loop continues; that client is
                                // simply not added to the package. Any other exception is
                                // rethrown, skips the remaining protocol steps and passes through
                                // the finally below.
                                if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                                {
                                    ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.ClientMasterDataTransferManagerModule.TransferMultipleClients, Namespace.TraceCategory, transferResult, exception, client.GetBez(ResourceDataManager));
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }

                        // Sends the last, partly filled package. Without this step, up to one
                        // package size minus one trailing clients would never be saved.
                        if (clientForXmlList.Any())
                        {
                            saveCount = SaveClientPackageAsXml(waitingDialog, waitSubTextWriteXml, clientForXmlList, saveCount, transferResult);
                        }

                        // Counts are protocolled before the group names are saved, so a failure
                        // while saving groups shows up as a separate warning after the client
                        // totals.
                        ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OpCodes.ClientMasterDataTransferManagerModule.TransferMultipleClients, Namespace.TraceCategory, transferResult, saveCount, clientCount, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleClient");
                        SaveClientGrouptoDms(usedClientGroups, transferResult);
                        SetPropertyTransAllClientsOk(dataTransferOptions, transferResult);
                    }
                    finally
                    {
                        // Runs even when an exception leaves the branch, so relations for packages
                        // already saved are still refreshed. With no counted success there is
                        // nothing to refresh and the call is skipped.
                        if (transferResult.CountSuccessful > 0)
                        {
                            RefreshRedundantRelationClients();
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Per-client branch. Each client is compared with the stored one and
                        // inserted or updated on its own, so a failure affects only that client.
                        foreach (IClient client in clients)
                        {
                            try
                            {
                                if (CheckWaitingCanceled(waitingDialog, transferResult))
                                {
                                    break;
                                }

                                updateCount++;
                                SetWaitingSubText(waitingDialog, String.Format(waitSubText, updateCount, clientCount));
                                // saveCount rises for every client that passes SaveClientToDms,
                                // including clients left untouched because nothing changed, and
                                // only after the cache has also accepted the client.
                                SaveClientToDms(client, clientComparer, usedClientGroups, clientGroupForClients, dataTransferOptions.RefreshReferencedDataFromDataProvider);
                                MasterDataTransferCacheManager.AddClientToSddCache(client);
                                saveCount++;
                            }
                            catch (Exception exception)
                            {
                                // Same split as in the XML branch: a DMS exception becomes a
                                // warning for this client and the loop goes on, while any other
                                // exception ends the transfer.
                                if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                                {
                                    ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.ClientMasterDataTransferManagerModule.TransferMultipleClients, Namespace.TraceCategory, transferResult, exception, client.GetBez(ResourceDataManager));
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }

                        ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OpCodes.ClientMasterDataTransferManagerModule.TransferMultipleClients, Namespace.TraceCategory, transferResult, saveCount, clientCount, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleClient");
                        SaveClientGrouptoDms(usedClientGroups, transferResult);
                        SetPropertyTransAllClientsOk(dataTransferOptions, transferResult);
                    }
                    finally
                    {
                        if (transferResult.CountSuccessful > 0)
                        {
                            RefreshRedundantRelationClients();
                        }
                    }
                }

                return (transferResult);
            }
        }

        /// <summary>
        /// Serialises one package, saves it with a single SaveClients call and only then adds each
        /// client to the cache, so clients from a package whose save failed are not cached. Returns
        /// countSuccessful raised by the package size on success and unchanged on failure; for
        /// example 20000 in and a saved package of 10000 give 30000 out.
        /// </summary>
        private int SaveClientPackageAsXml(IWaitDialog waitingDialog, string waitingSubTextWrite, IList <IClient> clientForXmlList, int countSuccessful, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.SaveClientPackageAsXml, null, Namespace.TraceCategory, this))
            {
                string xmlClientList = string.Empty;
                try
                {
                    SetWaitingSubText(waitingDialog, waitingSubTextWrite);

                    xmlClientList = ClientListToXml(clientForXmlList);
                    ClientPersistenceService.SaveClients(xmlClientList, "transferxml");
                    // The count grows only after SaveClients has returned, so a failed save adds
                    // nothing to it.
                    countSuccessful += clientForXmlList.Count;

                    foreach (IClient client in clientForXmlList)
                    {
                        MasterDataTransferCacheManager.AddClientToSddCache(client);
                    }
                }
                catch (Exception exception)
                {
                    // Every failure is dumped together with the package XML before it is
                    // classified, so even exceptions that are rethrown leave a dump behind. When
                    // serialisation itself failed, no package text was produced to dump.
                    MasterDataTransferHelper.DumpXml("ClientXml", xmlClientList, exception);
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                    {
                        // A DMS failure is protocolled as one error for the whole package, not per
                        // client, and the caller goes on with the next package.
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.ClientMasterDataTransferManagerModule.SaveClientPackageAsXml, Namespace.TraceCategory, transferResult, exception, null, "Schwerer Fehler bei der Übernahme der Mandanten!");
                    }
                    else
                    {
                        throw;
                    }
                }

                return (countSuccessful);
            }
        }

        #endregion TransferMultipleClients

        #region TransferSingleClient

        /// <summary>
        /// Single-client path. It reads the client by guid or number, reads that client's group
        /// directly from the provider, saves the client, refreshes only this client's relations,
        /// inserts its group name if new and caches it. One single-transfer entry is written when
        /// the client is not found, and one in the finally after a save attempt.
        /// </summary>
        private TransferResult TransferSingleClient(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.TransferSingleClient, null, Namespace.TraceCategory, this))
            {
                var client = GetClient(waitingDialog, dataTransferOptions, transferResult);
                // The result's CheckContinueWorkAllowed is consulted before the null test, so when
                // it rejects the run no not-found entry is written.
                CheckWaitingCanceled(waitingDialog, transferResult);
                if (!transferResult.CheckContinueWorkAllowed())
                {
                    return (transferResult);
                }

                if (client == null)
                {
                    // The entry is labelled from the filter, because there is no client to name:
                    // the search number if it has text, otherwise the search guid.
                    var bez = GetBez(dataTransferOptions.FilterClients);
                    ProtocolMasterDataTransferManager.ProtokollAndSetCountsSingleTransfer(OpCodes.ClientMasterDataTransferManagerModule.TransferSingleClient, Namespace.TraceCategory, transferResult, false, bez);
                    return (transferResult);
                }

                // Unlike the bulk path, the group is read for this one client from the provider
                // instead of being matched from a list read in advance.
                var clientGroupForClient = GetClientGroupForClient(client, transferResult);
                if (!transferResult.CheckContinueWorkAllowed())
                {
                    return (transferResult);
                }

                var clientEqualityComparer = new ClientEqualityComparer();
                var usedClientGroupList    = new List <string>();
                // SaveClientToDms expects a group list, so the one group, or none, is wrapped in a
                // list to reuse the bulk matching code. With no group the client's Group is
                // cleared to null.
                var clientGroupForClientList = new List <IClientGroupForClient>(1);

                if (clientGroupForClient != null)
                {
                    clientGroupForClientList.Add(clientGroupForClient);
                }

                // success stays false for every exception, including rethrown ones, and the
                // finally always writes the entry. A non-DMS exception is therefore still
                // protocolled as a failed single transfer before it propagates.
                bool success = false;
                try
                {
                    var waitSubText = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Write_SingleTransfer_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    SetWaitingSubText(waitingDialog, waitSubText);

                    SaveClientToDms(client, clientEqualityComparer, usedClientGroupList, clientGroupForClientList, dataTransferOptions.RefreshReferencedDataFromDataProvider);
                    // The relation refresh for this client runs right after its save and before
                    // its group name is inserted. The bulk path instead refreshes all relations
                    // once at the end.
                    RefreshRedundantRelationClient(client);
                    SaveClientGrouptoDms(usedClientGroupList, transferResult);
                    // The client enters the cache only after its save and relation refresh have
                    // returned. SaveClientGrouptoDms handles its own DMS failures, so those do not
                    // keep the client out of the cache.
                    MasterDataTransferCacheManager.AddClientToSddCache(client);

                    success = true;
                }
                catch (Exception exception)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.ClientMasterDataTransferManagerModule.TransferSingleClient, Namespace.TraceCategory, transferResult, exception, client.GetBez(ResourceDataManager));
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    ProtocolMasterDataTransferManager.ProtokollAndSetCountsSingleTransfer(OpCodes.ClientMasterDataTransferManagerModule.TransferSingleClient, Namespace.TraceCategory, transferResult, success, client.GetBez(ResourceDataManager));
                }

                return (transferResult);
            }
        }

        #endregion TransferSingleClient

        #region Infos

        /// <summary>
        /// Label for a requested guid the provider did not return. The resource string is used as a
        /// format with the guid as its only argument.
        /// </summary>
        private string GetBez(Guid clientGuid)
        {
            return (string.Format(ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_SingleClient", "Torderel.PeldeRel.AppComponents.Resources"), clientGuid));
        }

        /// <summary>
        /// Label for the single-client filter. A null filter gives an empty label; otherwise the
        /// number wins when it has non-whitespace text. For example, number "1234" with any guid
        /// gives the number, while a number of only spaces falls back to the guid.
        /// </summary>
        private string GetBez(FilterClients filter)
        {
            if (filter == null)
            {
                return (string.Empty);
            }

            var bez = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_SingleClient", "Torderel.PeldeRel.AppComponents.Resources");
            return ((string.IsNullOrWhiteSpace(filter.SearchClientNumber) ? string.Format(bez, filter.SearchClientGuid) : string.Format(bez, filter.SearchClientNumber)));
        }

        #endregion Infos

        #region References

        /// <summary>
        /// Refreshes the client data kept on case files, orders and employees, in that order. Any
        /// exception goes to the caller, where TransferSingleClient turns DMS exceptions into a
        /// warning for the client.
        /// </summary>
        private void RefreshRedundantRelationClient(IClient client)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.RefreshRedundantRelationClient, null, Namespace.TraceCategory, this))
            {
                CaseFilePersistenceService.RefreshRedundantRelationClient(client);
                OrderPersistenceService.RefreshRedundantRelationClient(client);
                EmployeePersistenceService.RefreshRedundantRelationClient(client);
            }
        }

        /// <summary>
        /// Bulk variant used after multi-client runs. It receives no client list, so what gets
        /// refreshed is left to each persistence service.
        /// </summary>
        private void RefreshRedundantRelationClients()
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.RefreshRedundantRelationClients, null, Namespace.TraceCategory, this))
            {
                CaseFilePersistenceService.RefreshRedundantRelationClients();
                OrderPersistenceService.RefreshRedundantRelationClients();
                EmployeePersistenceService.RefreshRedundantRelationClients();
            }
        }

        #endregion References

        #region Getter

        /// <summary>
        /// Reads one client from the provider. The guid takes precedence; the number is used only
        /// when the guid is empty and the number has non-whitespace text. Returns null when nothing
        /// matches, when SpecificClient is not set, or after a protocolled DMS error.
        /// </summary>
        private IClient GetClient(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClient, null, Namespace.TraceCategory, this))
            {
                IClient client = null;
                try
                {
                    if (dataTransferOptions.FilterClients.SpecificClient)
                    {
                        if (dataTransferOptions.FilterClients.SearchClientGuid != Guid.Empty)
                        {
                            ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Client_Header_Specific_Single", 0);

                            // The configured format type for the responsible employee or partner
                            // is read on each call and passed to the provider together with the
                            // search key.
                            var formatTypeResponsibleEmployeeOrPartner = ConfigurationService.GetFormatTypeResponsibleEmployeeOrPartner();
                            var waitSubText = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Read_SingleTransfer_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                            SetWaitingSubText(waitingDialog, waitSubText);
                            client = ClientDataProvider.GetClientByGuid(formatTypeResponsibleEmployeeOrPartner, dataTransferOptions.FilterClients.SearchClientGuid);
                        }
                        else if (!String.IsNullOrWhiteSpace(dataTransferOptions.FilterClients.SearchClientNumber))
                        {
                            ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Client_Header_Specific_Single", 0);

                            var formatTypeResponsibleEmployeeOrPartner = ConfigurationService.GetFormatTypeResponsibleEmployeeOrPartner();
                            var waitSubText = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Read_SingleTransfer_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                            SetWaitingSubText(waitingDialog, waitSubText);
                            client = ClientDataProvider.GetClientByNumber(formatTypeResponsibleEmployeeOrPartner, dataTransferOptions.FilterClients.SearchClientNumber);
                            if (client != null)
                            {
                                if (!String.IsNullOrWhiteSpace(client.Guid))
                                {
                                    Guid searchClientGuid;
                                    // When the client is found by number, its own guid is written
                                    // back into the caller's options, so the options carry the
                                    // resolved guid after the call. The refresh flag is passed
                                    // back unchanged. An unparsable guid is only recorded, and the
                                    // options keep their previous guid.
                                    if (Guid.TryParse(client.Guid, out searchClientGuid))
                                    {
                                        dataTransferOptions.SetFilterSpecificClientGuid(searchClientGuid, dataTransferOptions.RefreshReferencedDataFromDataProvider);
                                    }
                                    else
                                    {
                                        DmsRecorder.RecordError(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClient, Namespace.TraceCategory, "Invalid clientGuid {0} for clientnumber: {1}!", client.Guid, dataTransferOptions.FilterClients.SearchClientNumber);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        DmsRecorder.RecordError(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClient, Namespace.TraceCategory, "Invalid Filter for client set!");
                    }
                }
                catch (Exception exception)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.ClientMasterDataTransferManagerModule.GetClient, Namespace.TraceCategory, transferResult, exception, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Read_Result_Error");
                    }
                    else
                    {
                        throw;
                    }
                }

                return (client);
            }
        }

        /// <summary>
        /// Reads the client set for the active filter, checked in this order: no filter, having a
        /// performance lawyer, referencing the selected case file, specific guid list. Each read
        /// first writes its protocol header and progress text. Returns null for the case-file
        /// filter, for a null or empty guid list, for an unknown filter and after a protocolled DMS
        /// error; TransferMultipleClients treats null as nothing to do.
        /// </summary>
        private IEnumerable <IClient> GetClientList(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClientList, null, Namespace.TraceCategory, this))
            {
                IEnumerable <IClient> clientList = null;
                try
                {
                    if (dataTransferOptions.FilterClients.NoFilter)
                    {
                        ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Client_Header_All", 0);

                        var formatTypeResponsibleEmployeeOrPartner = ConfigurationService.GetFormatTypeResponsibleEmployeeOrPartner();
                        var waitSubText = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Read_All_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                        SetWaitingSubText(waitingDialog, waitSubText);
                        // Without a wait dialog a default token is passed, which is never
                        // cancelled, so the provider read always runs to its end.
                        var cancellationToken = waitingDialog?.CancellationToken ?? new System.Threading.CancellationToken();

                        clientList = ClientDataProvider.GetAllClients(formatTypeResponsibleEmployeeOrPartner, cancellationToken);
                    }
                    else if (dataTransferOptions.FilterClients.HavingPerformanceLawyer)
                    {
                        ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Client_Header_All_HavingPerformanceLawyer", 0);

                        var formatTypeResponsibleEmployeeOrPartner = ConfigurationService.GetFormatTypeResponsibleEmployeeOrPartner();
                        var waitSubText = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Read_HavingPerformanceLawyer_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                        SetWaitingSubText(waitingDialog, waitSubText);
                        var cancellationToken = waitingDialog?.CancellationToken ?? new System.Threading.CancellationToken();

                        clientList = ClientDataProvider.GetAllClientsHavingPerformanceLawyer(formatTypeResponsibleEmployeeOrPartner, cancellationToken);
                    }
                    else if (dataTransferOptions.FilterClients.ReferencingSelectedCaseFile)
                    {
                        // all referenced client are imported when sdd is transferred
                        // no transfer needed here!
                    }
                    else if (dataTransferOptions.FilterClients.SpecificClientGuidList)
                    {
                        if ((dataTransferOptions.FilterClients.SearchClientGuidList != null) && (dataTransferOptions.FilterClients.SearchClientGuidList.Any()))
                        {
                            ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Client_Header_Specific_Multi", 0);

                            var formatTypeResponsibleEmployeeOrPartner = ConfigurationService.GetFormatTypeResponsibleEmployeeOrPartner();
                            var waitSubText = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Read_SpecificGuids_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                            SetWaitingSubText(waitingDialog, waitSubText);
                            var cancellationToken = waitingDialog?.CancellationToken ?? new System.Threading.CancellationToken();

                            // The provider returns only the clients it knows. The follow-up
                            // compares its result with the request so that each missing guid gets
                            // its own warning.
                            clientList = ClientDataProvider.GetClientsHavingGuids(formatTypeResponsibleEmployeeOrPartner, dataTransferOptions.FilterClients.SearchClientGuidList, cancellationToken);

                            CreateProtokollForNotExistingGuids(dataTransferOptions, transferResult, clientList);
                        }
                    }
                    else
                    {
                        DmsRecorder.RecordError(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClientList, Namespace.TraceCategory, "Invalid Filter for clients set!");
                    }
                }
                catch (Exception exception)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.ClientMasterDataTransferManagerModule.GetClientList, Namespace.TraceCategory, transferResult, exception, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_Read_Result_Error");
                    }
                    else
                    {
                        throw;
                    }
                }

                return (clientList);
            }
        }

        /// <summary>
        /// Warns once for each requested guid that is absent from the provider's result, labelling
        /// the warning through GetBez. Returned clients whose guid is the empty guid are left out
        /// of the found set. For example, a request of A, B, C answered with A and C gives one
        /// warning for B, and a guid requested twice and missing gives two. A null result writes
        /// nothing.
        /// </summary>
        private void CreateProtokollForNotExistingGuids(DataTransferOptions dataTransferOptions, TransferResult transferResult, IEnumerable <IClient> clientList)
        {
            if (clientList == null) {
                return;
            }

            var searchClientGuidList = dataTransferOptions.FilterClients.SearchClientGuidList;
            var guids = searchClientGuidList as Guid[] ?? searchClientGuidList.ToArray();

            if (searchClientGuidList == null || !guids.Any()) {
                return;
            }

            IList<Guid> clientGuids = new List<Guid>();
            foreach (var client in clientList) {
                if (Guid.TryParse(client.Guid, out Guid clientGuid) && clientGuid != Guid.Empty) {
                    clientGuids.Add(clientGuid);
                }
            }

            foreach (var guid in guids) {
                var found = false;
                foreach (Guid clientGuid in clientGuids) {
                    if (clientGuid.Equals(guid)) {
                        found = true;
                        break;
                    }
                }

                if (!found) {
                    ProtocolMasterDataTransferManager.ProtcolAndResultWarningObjectRead(OpCodes.ClientMasterDataTransferManagerModule.GetClientList, Namespace.TraceCategory, transferResult, null, GetBez(guid));
                }
            }
        }

        /// <summary>
        /// Reads one client's group directly from the provider. Returns null without a protocol
        /// entry for a null client, or when the environment reports that client groups cannot be
        /// transferred. An unparsable client guid is protocolled as a group-read error and also
        /// yields null.
        /// </summary>
        private IClientGroupForClient GetClientGroupForClient(IClient client, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClientGroupForClient, null, Namespace.TraceCategory, this))
            {
                IClientGroupForClient clientGroupForClient = null;
                try
                {
                    if (client == null)
                    {
                        DmsRecorder.RecordInformation(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClientGroupForClient, Namespace.TraceCategory, "client == null!");
                        return null;
                    }
                    // Both early checks return before the guid is parsed, so neither of them
                    // writes to the result.
                    if (!MasterDataTransferEnvironmentService.IsClientGroupTransferPossible())
                    {
                        DmsRecorder.RecordInformation(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClientGroupForClient, Namespace.TraceCategory, "No ClientGroups - no MasterDataSystemEoComfort in SysTorderel!");
                        return null;
                    }

                    Guid clientGuid;

                    if (!Guid.TryParse(client.Guid, out clientGuid))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.ClientMasterDataTransferManagerModule.GetClientGroupForClient, Namespace.TraceCategory, transferResult, null, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_ClientGroup_Read_Result_Error", null, "No valid guid for client :" + client.Guid);
                    }
                    else
                    {
                        clientGroupForClient = ClientDataProvider.GetClientGroup(clientGuid);
                    }
                }
                catch (Exception exception)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.ClientMasterDataTransferManagerModule.GetClientGroupForClient, Namespace.TraceCategory, transferResult, exception, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_ClientGroup_Read_Result_Error");
                    }
                    else
                    {
                        throw;
                    }
                }

                return (clientGroupForClient);
            }
        }

        /// <summary>
        /// Chooses the group source for the bulk path by filter: all groups for no filter or the
        /// performance-lawyer filter, none for the case-file filter, one group for a specific guid,
        /// the groups of the requested guids for a guid list, and none for anything else. The final
        /// null-coalescing returns a non-null sequence even after a protocolled DMS error or a null
        /// or empty guid list.
        /// </summary>
        private IEnumerable <IClientGroupForClient> GetClientGroupForClientList(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClientGroupForClientList, null, Namespace.TraceCategory, this))
            {
                IEnumerable <IClientGroupForClient> clientGroupForClientList = null;
                try
                {
                    // With group transfer unavailable, every client ends up without a group,
                    // because SetClientGroupToClient finds no match in the empty list and clears
                    // Group.
                    if (!MasterDataTransferEnvironmentService.IsClientGroupTransferPossible())
                    {
                        DmsRecorder.RecordInformation(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClientGroupForClientList, Namespace.TraceCategory, "No ClientGroups - no MasterDataSystemEoComfort in SysTorderel!");
                        return (new List <IClientGroupForClient>());
                    }

                    if (dataTransferOptions.FilterClients.HavingPerformanceLawyer || dataTransferOptions.FilterClients.NoFilter)
                    {
                        var waitSubText = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_ClientGroup_Read_All_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                        SetWaitingSubText(waitingDialog, waitSubText);
                        var cancellationToken = (waitingDialog?.CancellationToken ?? new System.Threading.CancellationToken());

                        clientGroupForClientList = ClientDataProvider.GetAllClientGroups(cancellationToken);
                    }
                    else if (dataTransferOptions.FilterClients.ReferencingSelectedCaseFile)
                    {
                        clientGroupForClientList = new List <IClientGroupForClient>();
                    }
                    else if (dataTransferOptions.FilterClients.SpecificClient && dataTransferOptions.FilterClients.SearchClientGuid != Guid.Empty)
                    {
                        var waitSubText = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_ClientGroup_Read_SingleTransfer_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                        SetWaitingSubText(waitingDialog, waitSubText);
                        var clientGroupForClient = ClientDataProvider.GetClientGroup(dataTransferOptions.FilterClients.SearchClientGuid);
                        if (clientGroupForClient != null)
                        {
                            var clientGroupList = new List <IClientGroupForClient>();
                            clientGroupList.Add(clientGroupForClient);
                            clientGroupForClientList = clientGroupList;
                        }
                    }
                    else if (dataTransferOptions.FilterClients.SpecificClientGuidList)
                    {
                        if ((dataTransferOptions.FilterClients.SearchClientGuidList != null) && (dataTransferOptions.FilterClients.SearchClientGuidList.Any()))
                        {
                            var waitSubText = ResourceDataManager.Get <String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_ClientGroup_Read_SpecificGuids_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                            SetWaitingSubText(waitingDialog, waitSubText);
                            var cancellationToken = (waitingDialog?.CancellationToken ?? new System.Threading.CancellationToken());

                            clientGroupForClientList = ClientDataProvider.GetClientGroupsHavingGuids(dataTransferOptions.FilterClients.SearchClientGuidList, cancellationToken);
                        }
                    }
                    else
                    {
                        DmsRecorder.RecordError(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.GetClientGroupForClientList, Namespace.TraceCategory, "Invalid Filter for clients/clientgroupes set!");
                        clientGroupForClientList = new List <IClientGroupForClient>();
                    }
                }
                catch (Exception exception)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.ClientMasterDataTransferManagerModule.GetClientGroupForClientList, Namespace.TraceCategory, transferResult, exception, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_ClientGroup_Read_Result_Error");
                    }
                    else
                    {
                        throw;
                    }
                }

                return (clientGroupForClientList ?? new List <IClientGroupForClient>());
            }
        }

        #endregion Getter

        /// <summary>
        /// Returns true and sets the result code to Canceled once the dialog's token is cancelled,
        /// replacing the code set before. Without a dialog, nothing can cancel the run and the
        /// method always returns false.
        /// </summary>
        private bool CheckWaitingCanceled(IWaitDialog waitingDialog, TransferResult transferResult)
        {
            if (waitingDialog != null)
            {
                if (waitingDialog.CancellationToken.IsCancellationRequested)
                {
                    transferResult.ResultCode = ResultCode.Canceled;
                    return (true);
                }
            }

            return (false);
        }

        /// <summary>
        /// Progress texts are optional, and every caller may pass a null dialog.
        /// </summary>
        private void SetWaitingSubText(IWaitDialog waitDialog, string subText)
        {
            if (waitDialog == null)
            {
                return;
            }

            waitDialog.SubStatusText = subText;
        }

        #region SaveClientGrouptoDms

        /// <summary>
        /// Inserts each collected group name that is not yet stored, stamped with the modifying
        /// user "transfer" and index state 0, the same values SetRelevantData sets on clients. A
        /// name already present is skipped. A DMS failure stops the remaining names and is
        /// protocolled only as a warning, leaving the client results in place.
        /// </summary>
        private void SaveClientGrouptoDms(IList <string> clientGroupList, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.SaveClientGrouptoDms, null, Namespace.TraceCategory, this))
            {
                try
                {
                    if (clientGroupList == null || clientGroupList.Count <= 0)
                    {
                        return;
                    }

                    foreach (var clientGroupName in clientGroupList)
                    {
                        if (!ClientGroupPersistenceService.ExistsClientGroupByName(clientGroupName))
                        {
                            IClientGroup clientGroup = DmsServiceProvider.GetDto <IClientGroup>();
                            clientGroup.Name        = clientGroupName;
                            clientGroup.SysModifyUser = "transfer";
                            clientGroup.SysIndexState = 0;

                            ClientGroupPersistenceService.InsertClientGroup(clientGroup);
                        }
                    }
                }
                catch (Exception exception)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultWarning(OpCodes.ClientMasterDataTransferManagerModule.SaveClientGrouptoDms, Namespace.TraceCategory, transferResult, null, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_SaveClientGrouptoDms_Error", exception, false);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        #endregion SaveClientGrouptoDms

        /// <summary>
        /// Writes one client. It checks the arguments and the guid, completes the incoming client
        /// with its group name and current referenced data, then loads the stored client by guid.
        /// If the stored client exists and differs, the data is copied onto it and it is updated.
        /// If it exists and the comparer finds it equal, only "No Change" is recorded. If it is
        /// missing, the data is copied onto a new DTO and inserted. The incoming object itself is
        /// never stored.
        /// </summary>
        private void SaveClientToDms(IClient client, ClientEqualityComparer clientComparer, IList <string> usedClientGroups, IEnumerable <IClientGroupForClient> clientGroupForClientList, bool refreshDataFromDataProvider)
        {
            using (DmsRecorder.RecordScope(Reasons.Verbose, OpCodes.ClientMasterDataTransferManagerModule.SaveClientToDms, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(client, "client");
                Guard.ArgumentNotNull(clientComparer, "clientComparer");
                Guard.ArgumentNotNull(usedClientGroups, "clientGroups");
                Guard.ArgumentNotNull(clientGroupForClientList, "clientGroupForClientList");

                // An unparsable guid throws a business exception before any group is assigned, so
                // such a client leaves usedClientGroups unchanged.
                if (!Guid.TryParse(client.Guid, out Guid clientGuid))
                {
                    throw new DmsAppComponentsBusinessException("No valid guid for client :" + client.Guid);
                }

                // Group and referenced data are set before the comparison, so the comparer sees
                // the incoming client in the form it would be stored.
                SetClientGroupToClient(client, usedClientGroups, clientGroupForClientList);
                GetActualReferencedData(client, refreshDataFromDataProvider);

                // The lookup is by guid, not by number, so a client whose number changed at the
                // source is updated rather than inserted a second time.
                var toUpdateClient = GetClientByGuid(clientGuid);

                if (toUpdateClient != null)
                {
                    // When EqualsTo with ClientEqualityComparer reports equal, nothing is written
                    // and the stored client keeps its SysModifyUser and SysIndexState.
                    if (!toUpdateClient.EqualsTo(client, clientComparer))
                    {
                        SetRelevantData(toUpdateClient, client);
                        ClientPersistenceService.UpdateClient(toUpdateClient);
                    }
                    else
                    {
                        DmsRecorder.RecordInformation(Reasons.Verbose, OpCodes.ClientMasterDataTransferManagerModule.SaveClientToDms, Namespace.TraceCategory, "No Change for Client Number: {0}", toUpdateClient.Number);
                    }
                }
                else
                {
                    // New clients start from a fresh DTO from DmsServiceProvider, so only the
                    // fields SetRelevantData copies are set on them.
                    var toAddClient = DmsServiceProvider.GetDto <IClient>();
                    SetRelevantData(toAddClient, client);

                    ClientPersistenceService.InsertClient(toAddClient);
                }
            }
        }

        /// <summary>
        /// Replaces the client's company, branch and subject group with the objects the transfer
        /// cache returns for their guids; only the company lookup takes the refresh flag. Company,
        /// Branch and SubjectGroup must be non-null, because their Guid is read unconditionally.
        /// </summary>
        private void GetActualReferencedData(IClient client, bool refreshDataFromDataProvider)
        {
            client.Company     = MasterDataTransferCacheManager.GetCompanyByGuid(client.Company.Guid, refreshDataFromDataProvider);
            client.Branch      = MasterDataTransferCacheManager.GetBranchByGuid(client.Branch.Guid);
            client.SubjectGroup = MasterDataTransferCacheManager.GetSubjectGroupByGuid(client.SubjectGroup.Guid);
        }

        private IClient GetClientByGuid(Guid guid)
        {
            using (DmsRecorder.RecordScope(Reasons.Verbose, OpCodes.ClientMasterDataTransferManagerModule.GetClientByGuid, null, Namespace.TraceCategory, this))
            {
                return (ClientPersistenceService.GetClientByGuid(guid));
            }
        }

        /// <summary>
        /// Gives the client the name of the first group entry whose Guid matches the client's guid,
        /// compared with GuidEquals, and adds the name to usedClientGroups unless it is already
        /// there. No match or a blank name sets Group to null, so a stored client loses its group
        /// on update. A null group list leaves Group as it is.
        /// </summary>
        private void SetClientGroupToClient(IClient client, IList <string> usedClientGroups, IEnumerable <IClientGroupForClient> clientGroupForClientList)
        {
            using (DmsRecorder.RecordScope(Reasons.Verbose, OpCodes.ClientMasterDataTransferManagerModule.SetClientGroupToClient, null, Namespace.TraceCategory, this))
            {
                if (clientGroupForClientList == null)
                {
                    return;
                }

                var clientGuidString   = client.Guid;
                // If several group entries carry the same guid, the first one wins; the client's
                // guid string is compared exactly as it comes from the provider.
                var clientGroupForClient = (from clientGroup in clientGroupForClientList where clientGuidString.GuidEquals(clientGroup.Guid) select clientGroup).FirstOrDefault();

                if (clientGroupForClient != null && !string.IsNullOrWhiteSpace(clientGroupForClient.Name))
                {
                    client.Group = clientGroupForClient.Name;
                    DmsRecorder.RecordInformation(Reasons.Verbose, OpCodes.ClientMasterDataTransferManagerModule.SetClientGroupToClient, Namespace.TraceCategory, "ClientGroup for Client guid: {0} found: {1}", clientGuidString, clientGroupForClient.Name);

                    if (!string.IsNullOrWhiteSpace(client.Group) && !usedClientGroups.Contains(client.Group))
                    {
                        usedClientGroups.Add(client.Group);
                    }
                }
                else
                {
                    client.Group = null;
                    DmsRecorder.RecordInformation(Reasons.Verbose, OpCodes.ClientMasterDataTransferManagerModule.SetClientGroupToClient, Namespace.TraceCategory, "Client guid: {0} has no ClientGroup", clientGuidString);
                }
            }
        }

        /// <summary>
        /// Prepares target for storing. It stamps the modifying user as "transfer" and the index
        /// state as 0, copies the scalar client fields, then takes over the references that
        /// GetActualReferencedData has already replaced.
        /// </summary>
        private void SetRelevantData(IClient target, IClient source)
        {
            using (DmsRecorder.RecordScope(Reasons.Verbose, OpCodes.ClientMasterDataTransferManagerModule.SetRelevantData, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(target, "target");
                Guard.ArgumentNotNull(source, "source");

                // These two system fields are set the same way on every client insert and update
                // made here, and on inserted client groups.
                target.SysModifyUser = "transfer";

                target.SysIndexState = 0;

                TransferClientData(target, source);

                target.Company      = source.Company;
                target.Branch       = source.Branch;
                target.SubjectGroup = source.SubjectGroup;
            }
        }

        /// <summary>
        /// Field-by-field copy, including the guid and group. A client field not listed here is not
        /// carried over on the per-client path, neither on insert nor on update.
        /// </summary>
        private void TransferClientData(IClient target, IClient source)
        {
            target.Guid   = source.Guid;
            target.Number = source.Number;
            target.Name   = source.Name;
            target.Group  = source.Group;

            target.Street   = source.Street;
            target.Zip      = source.Zip;
            target.Location = source.Location;

            target.TaxNo = source.TaxNo;
            target.Email = source.Email;
            target.Fax   = source.Fax;

            target.Status = source.Status;

            target.CompetenceMandateResponsibility = source.CompetenceMandateResponsibility;
            target.CompetenceAnnualAccounts        = source.CompetenceAnnualAccounts;
            target.CompetenceAccounting            = source.CompetenceAccounting;
            target.CompetenceWageAccounting        = source.CompetenceWageAccounting;
            target.CompetenceTaxDeclaration        = source.CompetenceTaxDeclaration;
            target.CompetenceTaxConsulting         = source.CompetenceTaxConsulting;
            target.CompetenceNoticeAudit           = source.CompetenceNoticeAudit;
            target.CompetenceAssetAccounting       = source.CompetenceAssetAccounting;
            target.CompetenceBusinessCounselling   = source.CompetenceBusinessCounselling;
            target.CompetenceLegalCounselling      = source.CompetenceLegalCounselling;
            target.CompetenceNotarialTasks         = source.CompetenceNotarialTasks;
            target.CompetenceFinancialAudit        = source.CompetenceFinancialAudit;

            target.PartnerId     = source.PartnerId;
            target.PartnerNo     = source.PartnerNo;
            target.PartnerName   = source.PartnerName;

            target.UstId = source.UstId;
        }

        #region Properties

        /// <summary>
        /// Stamps TransAllClientsOk with the current time only after an unfiltered run whose result
        /// code is still Ok. A filtered or cancelled run leaves the previous value. A DMS failure
        /// while writing the property becomes a warning.
        /// </summary>
        private void SetPropertyTransAllClientsOk(DataTransferOptions dataTransferOptions, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientMasterDataTransferManagerModule.SetPropertyTransAllClientsOk, null, Namespace.TraceCategory, this))
            {
                try
                {
                    if (dataTransferOptions.Clients && dataTransferOptions.FilterClients.NoFilter)
                    {
                        if (transferResult.ResultCode == ResultCode.Ok)
                        {
                            PropertyPersistenceService.SetPropertyDateTimeNow("TransAllClientsOk");
                        }
                    }
                }
                catch (Exception exception)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultWarning(OpCodes.ClientMasterDataTransferManagerModule.SetPropertyTransAllClientsOk, Namespace.TraceCategory, transferResult, null, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Client_SetPropertyTransAllClientsOk_Error", exception, false, "TransAllClientsOk");
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        #endregion Properties

        #endregion Private Methods

        #region Private Fields

        /// <summary>
        /// The only constructor dependency; every service property resolves through its Services
        /// collection.
        /// </summary>
        private readonly WorkItem workItem;

        /// <summary>
        /// Caches for the service properties above, each null until its property is first read.
        /// </summary>
        private IResourceDataManager                         _resourceDataManager;
        private IClientDataProvider                          _clientDataProvider;
        private ICaseFilePersistenceService                         _caseFilePersistenceService;
        private IClientPersistenceService                           _clientPersistenceService;
        private IClientGroupPersistenceService                      _clientGroupPersistenceService;
        private IEmployeePersistenceService                         _employeePersistenceService;
        private IOrderPersistenceService                            _orderPersistenceService;
        private IPropertyPersistenceService                         _propertyPersistenceService;
        private IConfigurationService                               _configurationService;
        private IProtocolMasterDataTransferManager                  _protocolMasterDataTransferManager;
        private IMasterDataTransferCacheManager                     _masterDataTransferCacheManager;
        private IMasterDataTransferEnvironmentService               _masterDataTransferEnvironmentService;

        #endregion Private Fields
    }
}
