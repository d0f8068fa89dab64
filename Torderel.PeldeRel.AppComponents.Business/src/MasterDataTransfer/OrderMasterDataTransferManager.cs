/*
 * Imports order master data from an order data provider into the DMS, either one order found by
 * its year number or many orders chosen by filters. ExecuteMasterDataTransfer picks the mode. Each
 * filter method opens one IOrderDataReader per order type, Client before Manage, and hands it to
 * TransferOrder or TransferOrders. Those resolve the referenced company, branch, subject group,
 * cost centre and client through the transfer cache, then save each order through SaveOrderToDms
 * or in XML packages through SaveOrderPackageAsXml. Each step adds counts and a result code to a
 * TransferResult, which callers merge with AddResult and check with CheckContinueWorkAllowed
 * before the next step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.Comparer;
using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes;
using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.XmlModel;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.Diagnostics;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    /// <summary>
    /// Registered as the IOrderMasterDataTransferManager service. Its fields hold only the WorkItem
    /// and lazily resolved service references, no per-transfer state. Progress, counts and result
    /// codes travel only in the TransferResult objects passed between the methods.
    /// </summary>
    [Service(typeof(IOrderMasterDataTransferManager))]
    public sealed class OrderMasterDataTransferManager : IOrderMasterDataTransferManager
    {
        /// <summary>
        /// The only dependency supplied at construction. Every service below is resolved from it on
        /// first use.
        /// </summary>
        private readonly WorkItem workItem;

        /// <summary>
        /// Backing fields for the lazy properties below. Each stays null until its property is
        /// first read.
        /// </summary>
        private IResourceDataManager _resourceDataManager;
        private IOrderDataProvider _orderDataProvider;
        private ICaseFilePersistenceService _caseFilePersistenceService;
        private IClientPersistenceService _clientPersistenceService;
        private IOrderPersistenceService _orderPersistenceService;
        private IPropertyPersistenceService _propertyPersistenceService;
        private IConfigurationService _configurationService;
        private IProtocolMasterDataTransferManager _protocolMasterDataTransferManager;
        private IMasterDataTransferCacheManager _masterDataTransferCacheManager;

        public OrderMasterDataTransferManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Each property looks its service up in the WorkItem on first access and stores it in the
        /// backing field, so later reads reuse that instance. A transfer path that never touches a
        /// service never looks it up.
        /// </summary>
        IResourceDataManager ResourceDataManager => _resourceDataManager ?? (_resourceDataManager = workItem.Services.Get<IResourceDataManager>(true));
        IClientPersistenceService ClientPersistenceService => _clientPersistenceService ?? (_clientPersistenceService = workItem.Services.Get<IClientPersistenceService>(true));
        ICaseFilePersistenceService CaseFilePersistenceService => _caseFilePersistenceService ?? (_caseFilePersistenceService = workItem.Services.Get<ICaseFilePersistenceService>(true));
        IOrderPersistenceService OrderPersistenceService => _orderPersistenceService ?? (_orderPersistenceService = workItem.Services.Get<IOrderPersistenceService>(true));
        IPropertyPersistenceService PropertyPersistenceService => _propertyPersistenceService ?? (_propertyPersistenceService = workItem.Services.Get<IPropertyPersistenceService>(true));
        IOrderDataProvider OrderDataProvider => _orderDataProvider ?? (_orderDataProvider = workItem.Services.Get<IOrderDataProvider>(true));
        IConfigurationService ConfigurationService => _configurationService ?? (_configurationService = workItem.Services.Get<IConfigurationService>(true));
        IProtocolMasterDataTransferManager ProtocolMasterDataTransferManager => _protocolMasterDataTransferManager ?? (_protocolMasterDataTransferManager = workItem.Services.Get<IProtocolMasterDataTransferManager>(true));
        IMasterDataTransferCacheManager MasterDataTransferCacheManager => _masterDataTransferCacheManager ?? (_masterDataTransferCacheManager = workItem.Services.Get<IMasterDataTransferCacheManager>(true));

        #region IOrderDataProviderManager

        /// <summary>
        /// Returns an empty result when order transfer is switched off. Otherwise it runs the
        /// single-order path, when SpecificOrder is set with a year number, or the filtered
        /// multi-order path. Failures become an error entry on the returned result instead of
        /// propagating. Only exceptions for which IsSystemException is true leave the method.
        /// </summary>
        public TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning, OrderMasterDataTransferManagerModule.ExecuteMasterDataTransfer, null, Namespace.TraceCategory, this))
            {
                // Only the options are guarded. waitingDialog may be null on every path, because
                // SetWaitingSubText and CheckWaitingCanceled both accept null.
                Guard.ArgumentNotNull(dataTransferOptions, "DataTransferOptions");

                TransferResult result = new TransferResult();

                try
                {
                    // With orders not selected, nothing is read, protocolled or counted, and the
                    // caller gets the fresh result unchanged.
                    if (dataTransferOptions.Orders == false)
                    {
                        return result;
                    }

                    // ReSharper disable once AssignNullToNotNullAttribute
                    Guard.ArgumentNotNull(dataTransferOptions.FilterOrders, "DataTransferOptions.FilterOrders");

                    // SpecificOrder takes priority over every other filter flag. When it is set,
                    // NoFilter, the year filter and the list filters are never looked at.
                    if (dataTransferOptions.FilterOrders.SpecificOrder)
                    {
                        // Suche nach einem einzelnen Auftrag

                        if (String.IsNullOrEmpty(dataTransferOptions.FilterOrders.SearchYearNumber))
                        {
                            // A specific-order request without a year number is not treated as an
                            // error. It returns the empty result without writing any protocol
                            // header.
                            return result;
                        }
                        else
                        {
                            // This path calls TransferSingleOrder directly, so the bulk case-file
                            // relation refresh in TransferMultipleOrders' finally block does not
                            // run here. TransferOrder refreshes the relation of the single order
                            // itself instead.
                            TransferResult transferResultSingle = TransferSingleOrder(waitingDialog, dataTransferOptions, dataTransferOptions.FilterOrders.SearchYearNumber, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                            result.AddResult(transferResultSingle);
                            return result;
                        }
                    }
                    else
                    {
                        // Suche nach filtered mehren Aufträgen

                        return TransferMultipleOrders(waitingDialog, dataTransferOptions, result, dataTransferResult);
                    }
                }
                catch (DmsAppComponentsBusinessException exLog)
                {
                    // Business exceptions are recorded as an error on result and swallowed.
                    // Control then reaches the final return, so the caller learns of the failure
                    // only through the result.
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OrderMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, exLog, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_Result_Error");
                }
                catch (Exception ex)
                {
                    //Log & QM
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OrderMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_Result_Error");
                    // Any other exception is recorded the same way. Only one classed as a system
                    // exception is rethrown; all others end in the returned result.
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Finds one order by year number, first among Client orders and then among Manage orders,
        /// but only if the Client attempt did not end with ResultCode Ok. For example, a number
        /// that transfers Ok as a Client order never triggers the Manage query. If neither type
        /// yields Ok, the result gets counts 1 and 0 and a warning naming the order.
        /// </summary>
        TransferResult TransferSingleOrder(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, string yearNumber, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,
            OrderMasterDataTransferManagerModule.TransferSingleOrder, null, Namespace.TraceCategory, this))
            {
                // The header is written only on the single-order entry. When
                // TransferOrdersForYearNumbers drives this method, SpecificOrder is false, so that
                // caller writes the combined counts instead.
                if (dataTransferOptions.FilterOrders.SpecificOrder)
                {
                    ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Order_Header_Specific_Single");
                }

                bool done = false;
                TransferResult result = new TransferResult();

                // Abfragetype des Zielformates, einmalig von der Konfig-Tabelle
                FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner = ConfigurationService.GetFormatTypeResponsibleEmployeeOrPartner();

                // erst Client
                using (IOrderDataReader orderReader = OrderDataProvider.CreateReaderFilterSpecificOrder(OrderType.Client, formatTypeResponsibleEmployeeOrPartner, yearNumber))
                {
                    // Count is taken after the reader is opened. A count above one is only logged:
                    // TransferOrder reads just the first record, so only one of the duplicates is
                    // transferred.
                    long allOrders = orderReader.Count();
                    if (allOrders > 0)
                    {
                        if (allOrders > 1)
                        {
                            DmsRecorder.RecordInformation(Reasons.Details, OrderMasterDataTransferManagerModule.TransferSingleOrder, Namespace.TraceCategory, "Client:Order exists more then once: {0} - YearNumber: {1}", allOrders, yearNumber);
                        }

                        string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_SingleTransfer_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                        // The Client result is merged whatever its code. A warning from this
                        // attempt therefore stays in result even if the Manage attempt later
                        // succeeds.
                        TransferResult transferResultClienEntry = TransferOrder(waitingDialog, dataTransferOptions, waitingSubText, orderReader, refreshReferencedDataFromDataProvider, dataTransferResult);
                        result.AddResult(transferResultClienEntry);

                        if (transferResultClienEntry.ResultCode == ResultCode.Ok)
                        {
                            done = true;
                        }
                    }
                }

                // Stops after a successful Client transfer, or when CheckContinueWorkAllowed on
                // the merged result refuses further work. The Manage reader is then never created.
                if (done || !result.CheckContinueWorkAllowed())
                {
                    return result;
                }

                // dann Manage
                using (IOrderDataReader orderReader = OrderDataProvider.CreateReaderFilterSpecificOrder(OrderType.Manage, formatTypeResponsibleEmployeeOrPartner, yearNumber))
                {
                    // Same steps as the Client block, with the Manage reader. Its success also
                    // sets done, which suppresses the not-found warning below.
                    long allOrders = orderReader.Count();
                    if (allOrders > 0)
                    {
                        if (allOrders > 1)
                        {
                            DmsRecorder.RecordInformation(Reasons.Details, OrderMasterDataTransferManagerModule.TransferSingleOrder, Namespace.TraceCategory, "Manage:Order exists more then once: {0} - YearNumber: {1}", allOrders, yearNumber);
                        }

                        string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_SingleTransfer_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                        TransferResult transferResultManage = TransferOrder(waitingDialog, dataTransferOptions, waitingSubText, orderReader, refreshReferencedDataFromDataProvider, dataTransferResult);
                        result.AddResult(transferResultManage);

                        if (transferResultManage.ResultCode == ResultCode.Ok)
                        {
                            done = true;
                        }
                    }
                }

                // done stays false in two cases: neither reader found the number, or TransferOrder
                // returned a code other than Ok. Either way the order is reported as one item with
                // zero successes.
                if (done == false)
                {
                    result.SetCounts(1, 0);
                    ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OrderMasterDataTransferManagerModule.TransferSingleOrder, Namespace.TraceCategory, result, null, GetBez(yearNumber));
                }

                return result;
            }
        }

        /// <summary>
        /// Runs the filters selected in FilterOrders one after another, all adding into the
        /// caller's transferResult, which is also the return value. NoFilter runs the full transfer
        /// and skips every other filter. Otherwise the year, changed, case-file, single-client,
        /// year-number-list and client-list filters each run when their flag and search value are
        /// set. Several can run in one call, so an order matched by two filters is processed twice.
        /// </summary>
        TransferResult TransferMultipleOrders(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,  OrderMasterDataTransferManagerModule.TransferMultipleOrders, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Abfragetype des Zielformates, einmalig von der Konfig-Tabelle
                    FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner = ConfigurationService.GetFormatTypeResponsibleEmployeeOrPartner();

                    if (dataTransferOptions.FilterOrders.NoFilter)
                    {
                        // Suche nach allen Mandanten- oder Verwaltungsaufträgen
                        ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Order_Header_All");
                        TransferResult transferResultAll = TransferAllOrders(waitingDialog, formatTypeResponsibleEmployeeOrPartner, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                        transferResult.AddResult(transferResultAll);
                    }
                    else
                    {
                        if (dataTransferOptions.FilterOrders.FilterOrderYear != null)
                        {
                            // Suche nach allen Mandanten- oder Verwaltungsaufträgen die nach dem Geschäftsjahr gefiltert sind
                            ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Order_Header_OrderYear", 0, (int)(dataTransferOptions.FilterOrders.FilterOrderYear.Value));
                            // The nullable year was checked for null just above, so this cast
                            // cannot fail.
                            int year = (int)dataTransferOptions.FilterOrders.FilterOrderYear;
                            TransferResult transferResultAllOrderYear = TransferAllOrderFilterOrderYear(waitingDialog, formatTypeResponsibleEmployeeOrPartner, year, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                            transferResult.AddResult(transferResultAllOrderYear);
                        }

                        // The continue check runs after each of the first three filters only. The
                        // single-client, year-number-list and client-list filters follow one
                        // another without a check in between.
                        if (transferResult.CheckContinueWorkAllowed() == false)
                        {
                            return transferResult;
                        }

                        if (dataTransferOptions.FilterOrders.ChangesSinceLastTransfer)
                        {
                            // Suche nach veränderte Mandanten- oder Verwaltungsaufträgen
                            ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Order_Header_Changed");
                            TransferResult transferResultChanged = TransferChangedOrders(waitingDialog, formatTypeResponsibleEmployeeOrPartner, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                            transferResult.AddResult(transferResultChanged);
                        }

                        if (transferResult.CheckContinueWorkAllowed() == false)
                        {
                            return transferResult;
                        }
                        if (dataTransferOptions.FilterOrders.ReferencingCaseFile)
                        {
                            // Nur alle Mandanten- oder Verwaltungsaufträge mit eine Akte
                            ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Order_Header_HavingCaseFile");
                            TransferResult transferResultCaseFileOrders = TransferAllOrderFilterHavingCaseFile(waitingDialog, formatTypeResponsibleEmployeeOrPartner, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                            transferResult.AddResult(transferResultCaseFileOrders);
                        }

                        if (transferResult.CheckContinueWorkAllowed() == false)
                        {
                            return transferResult;
                        }

                        #region ByClientGuid
                        // Suche nach Aufträgen, die auf einen bestimmten Mandant verweisem
                        if (dataTransferOptions.FilterOrders.ReferencingClient == true)
                        {
                            // A referencing-client request with an empty Guid is skipped with no
                            // header and no result entry.
                            if (dataTransferOptions.FilterOrders.SearchClientGuid != Guid.Empty)
                            {
                                ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Order_Header_All");
                                TransferResult transferResultOrdersReferencingClient = TransferOrdersReferencingClient(waitingDialog, formatTypeResponsibleEmployeeOrPartner, dataTransferOptions.FilterOrders.SearchClientGuid, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                                transferResult.AddResult(transferResultOrdersReferencingClient);
                            }
                        }
                        #endregion

                        #region BySpecificJahresNumberMultiple
                        // Runs only when the list flag is set and the list is non-null and
                        // non-empty. An empty list writes no header.
                        if (dataTransferOptions.FilterOrders.SpecificOrderList && dataTransferOptions.FilterOrders.SearchYearNumberList != null && (dataTransferOptions.FilterOrders.SearchYearNumberList.Any()))
                        {
                            ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Order_Header_Specific_Multi");
                            TransferResult transferResultOrdersForYearNumbers = TransferOrdersForYearNumbers(waitingDialog, dataTransferOptions, dataTransferResult);
                            transferResult.AddResult(transferResultOrdersForYearNumbers);
                        }
                        #endregion

                        #region ByClientGuidMultiple
                        // Suche nach Aufträgen, die auf einen spezifische Mandanten verweisem
                        if (dataTransferOptions.FilterOrders.ReferencingClientList == true && dataTransferOptions.FilterOrders.SearchClientGuidList != null && dataTransferOptions.FilterOrders.SearchClientGuidList.Any())
                        {
                            ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Order_Header_Specific_Multi");
                            TransferResult transferResultOrdersForReferencingClients = TransferOrdersForReferencingClients(waitingDialog, dataTransferOptions, formatTypeResponsibleEmployeeOrPartner, dataTransferResult);
                            transferResult.AddResult(transferResultOrdersForReferencingClients);
                        }
                        #endregion
                    }
                }
                finally
                {
                    // Runs even when a filter step returned early or threw, so relations of orders
                    // already saved are still refreshed. It is skipped when nothing counted as
                    // successful. This bulk refresh is why TransferOrders does not refresh
                    // relations order by order.
                    if (transferResult.CountSuccessful > 0)
                    {
                        //Änderungen der Aktenverlinkung online nachziehen.
                        CaseFilePersistenceService.RefreshRedundantRelationOrders();
                    }
                }

                return transferResult;
            }
        }


        /// <summary>
        /// Reads TransOrderXml with default 1. Only the exact value 1 selects XML package saving;
        /// any other value, such as 0 or 2, saves order by order. Read failures other than system
        /// exceptions are rethrown as a business exception that names the property. TransferOrders
        /// calls this once per reader, so a changed value takes effect with the next reader.
        /// </summary>
        bool TransferOrderAsXml()
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.Warning, OrderMasterDataTransferManagerModule.TransferOrderAsXml, null, Namespace.TraceCategory, this))
            {
                try
                {
                    bool transferOrderAsXml = PropertyPersistenceService.GetProperty("TransOrderXml", 1, true) == 1;
                    recorderScope.SetScopeReturnValue(transferOrderAsXml);

                    return transferOrderAsXml;
                }
                catch (Exception ex)
                {
                    //Log & QM
                    DmsRecorder.RecordError(Reasons.Warning, OrderMasterDataTransferManagerModule.TransferOrderAsXml, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                    throw new DmsAppComponentsBusinessException("Value 'TransOrderXml' could not be read from table 'u_dms_eigenschaften'!", ex);
                }
            }
        }

        /// <summary>
        /// Reads OrderPackSizeXml with default 10000. The value serves both as List capacity and as
        /// the package threshold, so it must not be negative. A value of 1 sends every order as its
        /// own package. So does 0, because the threshold check runs after each order is added.
        /// </summary>
        int PackageSizeXml()
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.Warning, OrderMasterDataTransferManagerModule.PackageSizeXml, null, Namespace.TraceCategory, this))
            {
                try
                {
                    int packageSizeXml = PropertyPersistenceService.GetProperty("OrderPackSizeXml", 10000, true);
                    recorderScope.SetScopeReturnValue(packageSizeXml);

                    return packageSizeXml;
                }
                catch (Exception ex)
                {
                    //Log & QM
                    DmsRecorder.RecordError(Reasons.Warning, OrderMasterDataTransferManagerModule.PackageSizeXml, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                    throw new DmsAppComponentsBusinessException("Value 'OrderPackSizeXml' could not be read from table 'u_dms_eigenschaften'!", ex);
                }
            }
        }

        /// <summary>
        /// Wraps each order in an OrderXml and serializes the whole list into one XML string. A
        /// null list is treated as empty and yields a document holding only the root element, never
        /// null. Serializer failures other than system exceptions are rethrown as a business
        /// exception.
        /// </summary>
        public string OrderListToXml(IEnumerable<IOrder> orderList)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,  OrderMasterDataTransferManagerModule.OrderListToXml, null, Namespace.TraceCategory, this))
            {
                IList<OrderXml> orderListXml = new List<OrderXml>();
                if (orderList == null)
                {
                    orderList = new List<IOrder>(0);
                }

                // The OrderXml wrappers are built before the try, so an exception from a
                // constructor escapes without the business-exception wrapping below.
                foreach (IOrder order in orderList)
                {
                    OrderXml orderXml = new OrderXml(order);
                    orderListXml.Add(orderXml);
                }

                try
                {
                    string xmlResult;
                    // InvariantCulture keeps culture-dependent formatting through this writer
                    // independent of the machine's regional settings.
                    using (StringWriter xmlStringWriter = new StringWriter(CultureInfo.InvariantCulture))
                    {
                        // No XML declaration is written, so the string begins directly with the
                        // root element. With CheckCharacters off, the writer does not reject
                        // characters outside the XML character range.
                        XmlWriterSettings settings = new XmlWriterSettings
                        {
                            OmitXmlDeclaration = true,
                            CheckCharacters = false,
                        };

                        XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                        // Add no namespaces so the output has no xmlns attributes.
                        ns.Add("", "");

                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<OrderXml>));
                        XmlWriter xmlWriter = XmlWriter.Create(xmlStringWriter, settings);

                        xmlSerializer.Serialize(xmlWriter, orderListXml, ns);

                        xmlResult = xmlStringWriter.ToString();
                    }

                    return xmlResult;
                }
                catch (Exception ex)
                {
                    //Log & QM
                    DmsRecorder.RecordError(Reasons.Error, OrderMasterDataTransferManagerModule.OrderListToXml, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                    throw new DmsAppComponentsBusinessException("Error while generate xml for orders.", ex);
                }
            }
        }
        #endregion IOrderDataProviderManager


        #region WaitDialog

        /// <summary>
        /// Returns true and marks the given result Canceled once cancellation has been requested on
        /// the dialog. With a null dialog it always returns false. Nested calls receive null, so
        /// only the outermost loop reacts to a cancel.
        /// </summary>
        bool CheckWaitingCanceled(IWaitDialog waitingDialog, TransferResult transferResult)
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
        /// A null dialog is allowed throughout, so the same methods run with or without a progress
        /// display.
        /// </summary>
        void SetWaitingSubText(IWaitDialog waitDialog, string subText)
        {
            if (waitDialog == null)
            {
                return;
            }

            waitDialog.SubStatusText = subText;
        }
        #endregion

        #region AllClientOrders

        /// <summary>
        /// Transfers every Client order, then every Manage order, each through TransferOrders with
        /// its own protocol header and progress text. The TransAllOrdersOk timestamp is set only at
        /// the end, and only when the combined result is Ok.
        /// </summary>
        TransferResult TransferAllOrders(IWaitDialog waitingDialog, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,  OrderMasterDataTransferManagerModule.TransferAllOrders, null, Namespace.TraceCategory, this))
            {
                TransferResult partialTransferResult = new TransferResult();
                using (IOrderDataReader orderDataReader = OrderDataProvider.CreateReaderAllOrders(OrderType.Client, formatTypeResponsibleEmployeeOrPartner))
                {
                    string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllClient_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    string headerText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderClient_Header", "Torderel.PeldeRel.AppComponents.Resources");

                    TransferResult transferResultOrders = TransferOrders(waitingDialog, headerText, waitingSubText, orderDataReader, refreshReferencedDataFromDataProvider, dataTransferResult);

                    partialTransferResult.AddResult(transferResultOrders);
                }

                // If the Client pass stopped the work, this return skips both the Manage pass and
                // the TransAllOrdersOk timestamp.
                if (partialTransferResult.CheckContinueWorkAllowed() == false)
                {
                    return partialTransferResult;
                }

                using (IOrderDataReader orderDataReader = OrderDataProvider.CreateReaderAllOrders(OrderType.Manage, formatTypeResponsibleEmployeeOrPartner))
                {
                    string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllManage_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    string headerText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderManage_Header", "Torderel.PeldeRel.AppComponents.Resources");

                    TransferResult transferResultOrders = TransferOrders(waitingDialog, headerText, waitingSubText, orderDataReader, refreshReferencedDataFromDataProvider, dataTransferResult);

                    partialTransferResult.AddResult(transferResultOrders);
                }

                // Called after both passes; the setter itself checks that the combined code is Ok
                // before writing the timestamp.
                SetPropertyTransAllOrdersOk(partialTransferResult);

                return partialTransferResult;
            }
        }
        #endregion

        #region AllClientOrdersFilterOrderYear

        /// <summary>
        /// Same two-pass pattern as TransferAllOrders, with readers filtered by the given year. No
        /// timestamp property is written for a year-filtered run.
        /// </summary>
        TransferResult TransferAllOrderFilterOrderYear(IWaitDialog waitingDialog, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, int year, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning, OrderMasterDataTransferManagerModule.TransferAllOrderFilterOrderYear, null, Namespace.TraceCategory, this))
            {
                TransferResult partialTransferResult = new TransferResult();
                using (IOrderDataReader orderDataReader = OrderDataProvider.CreateReaderFilterOrderYear(OrderType.Client, formatTypeResponsibleEmployeeOrPartner, year))
                {
                    string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllClientOrderYear_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    // The year fills the placeholder of the resource format string. A resource
                    // text without a placeholder would simply ignore it.
                    waitingSubText = string.Format(waitingSubText, year);

                    string headerText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderClient_Header", "Torderel.PeldeRel.AppComponents.Resources");

                    TransferResult transferResultOrders = TransferOrders(waitingDialog, headerText, waitingSubText, orderDataReader, refreshReferencedDataFromDataProvider, dataTransferResult);

                    partialTransferResult.AddResult(transferResultOrders);
                }

                if (partialTransferResult.CheckContinueWorkAllowed() == false)
                {
                    return partialTransferResult;
                }

                using (IOrderDataReader orderDataReader = OrderDataProvider.CreateReaderFilterOrderYear(OrderType.Manage, formatTypeResponsibleEmployeeOrPartner, year))
                {
                    string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllManageOrderYear_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    waitingSubText = string.Format(waitingSubText, year);

                    string headerText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderManage_Header", "Torderel.PeldeRel.AppComponents.Resources");

                    TransferResult transferResultOrders = TransferOrders(waitingDialog, headerText, waitingSubText, orderDataReader, refreshReferencedDataFromDataProvider, dataTransferResult);

                    partialTransferResult.AddResult(transferResultOrders);
                }

                return partialTransferResult;
            }
        }
        #endregion

        #region AllClientOrdersHavingCaseFile

        /// <summary>
        /// Uses a single reader and the Client header only. There is no Manage pass, no continue
        /// check and no timestamp.
        /// </summary>
        TransferResult TransferAllOrderFilterHavingCaseFile(IWaitDialog waitingDialog, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,
                OrderMasterDataTransferManagerModule.TransferAllOrderFilterHavingCaseFile, null, Namespace.TraceCategory, this))
            {
                TransferResult partialTransferResult = new TransferResult();
                using (IOrderDataReader orderDataReader = OrderDataProvider.CreateReaderFilterAllOrderTypeClientHavingCaseFile(formatTypeResponsibleEmployeeOrPartner))
                {
                    string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllClientHavingCaseFile_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    string headerText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderClient_Header", "Torderel.PeldeRel.AppComponents.Resources");
                    TransferResult transferResultOrders = TransferOrders(waitingDialog, headerText, waitingSubText, orderDataReader, refreshReferencedDataFromDataProvider, dataTransferResult);

                    partialTransferResult.AddResult(transferResultOrders);
                }

                return partialTransferResult;
            }
        }
        #endregion

        #region AllClientOrdersChanges

        /// <summary>
        /// Two-pass transfer of changed orders, Client first, then Manage. On success it stamps
        /// TransChaOrdersOk, which differs from the TransAllOrdersOk used by the full transfer.
        /// </summary>
        TransferResult TransferChangedOrders(IWaitDialog waitingDialog, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,
            OrderMasterDataTransferManagerModule.TransferChangedOrders, null, Namespace.TraceCategory, this))
            {
                TransferResult partialTransferResult = new TransferResult();
                using (IOrderDataReader orderDataReader = OrderDataProvider.CreateReaderFilterChangedOrders(OrderType.Client, formatTypeResponsibleEmployeeOrPartner))
                {
                    string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllClientChanged_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    string headerText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderClient_Header", "Torderel.PeldeRel.AppComponents.Resources");

                    TransferResult transferResultOrders = TransferOrders(waitingDialog, headerText, waitingSubText, orderDataReader, refreshReferencedDataFromDataProvider, dataTransferResult);

                    partialTransferResult.AddResult(transferResultOrders);
                }

                if (partialTransferResult.CheckContinueWorkAllowed() == false)
                {
                    return partialTransferResult;
                }

                using (IOrderDataReader orderDataReader = OrderDataProvider.CreateReaderFilterChangedOrders(OrderType.Manage, formatTypeResponsibleEmployeeOrPartner))
                {
                    string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllManageChanged_Progress", "Torderel.PeldeRel.AppComponents.Resources"); 
                    string headerText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderManage_Header", "Torderel.PeldeRel.AppComponents.Resources");

                    TransferResult transferResultOrders = TransferOrders(waitingDialog, headerText, waitingSubText, orderDataReader, refreshReferencedDataFromDataProvider, dataTransferResult);

                    partialTransferResult.AddResult(transferResultOrders);
                }

                // Written only when both passes together ended Ok. A cancelled or stopped run
                // leaves the previous timestamp in place.
                SetPropertyTransChangedOrdersOk(partialTransferResult);

                return partialTransferResult;
            }
        }
        #endregion

        #region AllClientOrdersReferencingClient
        /// <summary>
        /// Transfers the Client orders and then the Manage orders that refer to one client. The
        /// client must exist in the DMS, because its GetBez text is placed into both progress texts
        /// and both protocol headers.
        /// </summary>
        TransferResult TransferOrdersReferencingClient(IWaitDialog waitingDialog, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, Guid clientGuid, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning, OrderMasterDataTransferManagerModule.TransferOrdersReferencingClient, null, Namespace.TraceCategory, this))
            {
                TransferResult partialTransferResult = new TransferResult();

                // Wird der Mandant anhand seiner Guid gefunden, wenn nicht kann auch nichts gefunden werden
                IClient client = ClientPersistenceService.GetClientByGuid(clientGuid);
                // An unknown Guid ends the call with the fresh result and no protocol entry; no
                // reader is opened.
                if (client == null)
                {
                    return partialTransferResult;
                }

                // Computed once and reused in all four format calls below.
                string bez = client.GetBez(ResourceDataManager);

                using (IOrderDataReader orderDataReader = OrderDataProvider.CreateReaderFilterClient(OrderType.Client, formatTypeResponsibleEmployeeOrPartner, clientGuid))
                {
                    string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllClientReferencingClient_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    waitingSubText = string.Format(waitingSubText, bez);

                    string headerText = string.Format(ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderClient_Header_HavingSpecificClient", "Torderel.PeldeRel.AppComponents.Resources"), bez);

                    TransferResult transferResultOrders = TransferOrders(waitingDialog, headerText, waitingSubText, orderDataReader, refreshReferencedDataFromDataProvider, dataTransferResult);

                    partialTransferResult.AddResult(transferResultOrders);
                }

                if (partialTransferResult.CheckContinueWorkAllowed() == false)
                {
                    return partialTransferResult;
                }

                using (IOrderDataReader orderDataReader = OrderDataProvider.CreateReaderFilterClient(OrderType.Manage, formatTypeResponsibleEmployeeOrPartner, clientGuid))
                {
                    #region Orders

                    string waitingSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllManageReferencingClient_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    waitingSubText = string.Format(waitingSubText, bez);

                    string headerText = string.Format(ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderManage_Header_HavingSpecificClient", "Torderel.PeldeRel.AppComponents.Resources"), bez);
                    TransferResult transferResultOrders = TransferOrders(waitingDialog, headerText, waitingSubText, orderDataReader, refreshReferencedDataFromDataProvider, dataTransferResult);

                    partialTransferResult.AddResult(transferResultOrders);
                    #endregion
                }

                return partialTransferResult;
            }
        }
        #endregion

        #region MultipleYearNumber

        /// <summary>
        /// Runs TransferSingleOrder for each year number in the list, checking for cancellation
        /// before each one. At the end it writes one combined count: successful numbers against
        /// list length.
        /// </summary>
        TransferResult TransferOrdersForYearNumbers(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult)
        {
            TransferResult transferResult = new TransferResult();

            using (DmsRecorder.RecordScope(Reasons.Warning, OrderMasterDataTransferManagerModule.TransferOrdersForYearNumbers, null, Namespace.TraceCategory, this))
            {
                IEnumerable<string> yearNumbers = dataTransferOptions.FilterOrders.SearchYearNumberList;

                // Enumerates the list only once, so Count and the loop see the same items. An
                // existing array is reused without copying.
                string[] yearNumberArray = yearNumbers as string[] ?? yearNumbers.ToArray();

                int progress = 0;
                int progressMax = yearNumberArray.Count();
                int counter = 0;
                string progressText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllClientSpecificYearNumbers_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                foreach (string yearNumber in yearNumberArray)
                {
                    if (CheckWaitingCanceled(waitingDialog, transferResult))
                    {
                        break;
                    }

                    progress++;
                    // For the third of ten numbers the text reads " <resource text> 3 von 10".
                    SetWaitingSubText(waitingDialog, $" {progressText} {progress} von {progressMax}");

                    // A null dialog keeps the inner steps from overwriting this loop's progress
                    // text and leaves cancel handling to this loop alone.
                    TransferResult transferResultThis = TransferSingleOrder(null, dataTransferOptions, yearNumber, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                    // Only numbers that ended Ok are counted. The not-found warnings come from
                    // TransferSingleOrder itself.
                    if (transferResultThis.ResultCode == ResultCode.Ok)
                    {
                        counter++;
                    }
                    transferResult.AddResult(transferResultThis);
                }
                // Example: five numbers with three Ok results protocol 3 of 5. After a cancel
                // following the second number, the total stays 5, because progressMax is the list
                // length, not the number processed.
                ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OrderMasterDataTransferManagerModule.TransferOrdersForYearNumbers, Namespace.TraceCategory, transferResult, counter, progressMax, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleOrder");

                return transferResult;
            }
        }

        #endregion

        #region MultipleClientGuid

        /// <summary>
        /// Runs TransferOrdersReferencingClient for each Guid in the list, checking for
        /// cancellation between clients. Unlike the year-number list, no combined count is written
        /// here; each client's TransferOrders calls protocol their own counts.
        /// </summary>
        TransferResult TransferOrdersForReferencingClients(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, DataTransferResult dataTransferResult)
        {
            TransferResult transferResult = new TransferResult();

            using (DmsRecorder.RecordScope(Reasons.Warning, OrderMasterDataTransferManagerModule.TransferOrdersForReferencingClients, null, Namespace.TraceCategory, this))
            {
                IEnumerable<Guid> clientGuids = dataTransferOptions.FilterOrders.SearchClientGuidList;

                Guid[] clientGuidsArray = clientGuids as Guid[] ?? clientGuids.ToArray();

                int progress = 0;
                int progressMax = clientGuidsArray.Count();
                string progressText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AllReferencingClientGuids_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                foreach (Guid clientGuid in clientGuidsArray)
                {
                    if (CheckWaitingCanceled(waitingDialog, transferResult))
                    {
                        break;
                    }

                    progress++;
                    SetWaitingSubText(waitingDialog, $" {progressText} {progress} von {progressMax}");

                    // A null dialog keeps the per-client progress texts from replacing this loop's
                    // "n von m" text.
                    TransferResult transferResultThis = TransferOrdersReferencingClient(null, formatTypeResponsibleEmployeeOrPartner, clientGuid, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                    transferResult.AddResult(transferResultThis);
                }
                return transferResult;
            }
        }

        #endregion

        #region Extensions
        /// <summary>
        /// Returns the protocol name for an order given only its number. A blank number yields an
        /// empty string instead of a formatted text.
        /// </summary>
        string GetBez(string yearNumber)
        {
            if (string.IsNullOrWhiteSpace(yearNumber))
            {
                return string.Empty;
            }

            return string.Format(ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_SingleOrder", "Torderel.PeldeRel.AppComponents.Resources"), yearNumber);
        }

        /// <summary>
        /// Same text as the string overload, with a null order accepted, so catch and finally
        /// blocks can call it without extra checks.
        /// </summary>
        string GetBez(IOrder order)
        {
            if (order == null || string.IsNullOrWhiteSpace(order.YearNumber))
            {
                return string.Empty;
            }

            return string.Format(ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_SingleOrder", "Torderel.PeldeRel.AppComponents.Resources"), order.YearNumber);
        }
        #endregion

        #region Order

        /// <summary>
        /// Transfers only the first record of the reader. It saves the order, refreshes its
        /// case-file relation and adds it to the cache. On a SpecificOrder run it also writes the
        /// type header and the single-transfer counts. Exceptions for which IsDmsException is true
        /// become a warning on the returned result; all others propagate after the finally block.
        /// </summary>
        TransferResult TransferOrder(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, string waitingSubText, IOrderDataReader orderDataReader, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,
            OrderMasterDataTransferManagerModule.TransferOrder, null,
            Namespace.TraceCategory, this))
            {
                if (dataTransferOptions.FilterOrders.SpecificOrder)
                {
                    ProtocolMasterDataTransferManager.HeaderObject(orderDataReader.OrderType == OrderType.Client ? "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderClient_Header" : "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_OrderManage_Header");
                }

                // Starts as Ok with zero counts. An empty reader therefore returns Ok without
                // saving anything.
                TransferResult partialTransferResult = new TransferResult(ResultCode.Ok, 0, 0);

                OrderEqualityComparer orderComparer = new OrderEqualityComparer();

                // Only GetFirst is used; GetNext is never called, so later records of the reader
                // are ignored.
                IOrder order = orderDataReader.GetFirst();

                #region Checks
                // Prüfen ob alles da ist, was benötigt wird
                if (order == null)
                {
                    return partialTransferResult;
                }
                if (orderDataReader.Count() == 0)
                {
                    return partialTransferResult;
                }
                #endregion

                bool transferOk = false;
                try
                {
                    SetWaitingSubText(waitingDialog, waitingSubText);
                    
                    // Saving comes first, so the relation refresh and the cache entry are made
                    // only for an order that reached the DMS.
                    SaveOrderToDms(order, orderComparer, refreshReferencedDataFromDataProvider, dataTransferResult);

                    // Needed here because the single-order path gets no bulk refresh from
                    // TransferMultipleOrders.
                    CaseFilePersistenceService.RefreshRedundantRelationOrderForOder(order);
                    MasterDataTransferCacheManager.AddOrderToSddCache(order);

                    transferOk = true;
                }
                catch (Exception ex)
                {
                    //Log & QM
                    if (ex.IsDmsException())
                    {
                        // The failure is recorded on the partial result under the order's name,
                        // and transferOk stays false.
                        ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OrderMasterDataTransferManagerModule.TransferOrder, Namespace.TraceCategory, partialTransferResult, ex, GetBez(order));
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    // Runs also when the exception is rethrown, so the single-transfer protocol
                    // always reports whether this order made it.
                    if (dataTransferOptions.FilterOrders.SpecificOrder)
                    {
                        ProtocolMasterDataTransferManager.ProtokollAndSetCountsSingleTransfer(OrderMasterDataTransferManagerModule.TransferOrder, Namespace.TraceCategory, partialTransferResult, transferOk, GetBez(order));
                    }
                }

                return partialTransferResult;
            }
        }

        /// <summary>
        /// Reads every record of the reader and saves it, either in XML packages or one by one,
        /// depending on TransferOrderAsXml. An order that fails with an exception for which
        /// IsDmsException is true gets a warning, and the loop moves on to the next. Any other
        /// exception aborts the loop. Finally the count of successful orders against Count is
        /// protocolled.
        /// </summary>
        TransferResult TransferOrders(IWaitDialog waitingDialog, string protokolHeaderText, string waitingSubText, IOrderDataReader orderDataReader, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,
            OrderMasterDataTransferManagerModule.TransferOrders, null, Namespace.TraceCategory, this))
            {
                ProtocolMasterDataTransferManager.HeaderObjectText(protokolHeaderText);
                TransferResult partialTransferResult = new TransferResult(ResultCode.Ok, 0, 0);

                string waitingSubTextRead = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Read_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                SetWaitingSubText(waitingDialog, waitingSubTextRead);

                OrderEqualityComparer orderComparer = new OrderEqualityComparer();

                // Es wird ein Aufrufer verwendet, um alle DTO-Elemente zu erfassen
                IOrder order = orderDataReader.GetFirst();
                // An empty reader still protocols 0 of 0, so every filter step leaves a counts
                // line under its header.
                if (order == null)
                {
                    ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OrderMasterDataTransferManagerModule.TransferOrders, Namespace.TraceCategory, partialTransferResult, 0, 0, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleOrder");
                    return partialTransferResult;
                }

                bool transferOrderAsXml = TransferOrderAsXml();
                int count = 0;
                // Taken once, after GetFirst. It is the total shown in progress texts, and it is
                // narrowed to int for the final counts.
                long allOrders = orderDataReader.Count();

                int countSuccessful = 0;

                if (transferOrderAsXml)
                {
                    int maxOrderForXmlPackage = PackageSizeXml();

                    int countForXmlPackage = 0;
                    string waitingSubTextWrite = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_Write_AsXml_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    // Sized to the package limit, so filling a package never grows the list.
                    IList<IOrder> orderForXmlList = new List<IOrder>(maxOrderForXmlPackage);
                    while (order != null)
                    {
                        try
                        {
                            // On cancel, DeleteLastTimestampOnClose is set on the reader before
                            // leaving the loop. The caller's using block disposes the reader
                            // afterwards.
                            if (this.CheckWaitingCanceled(waitingDialog, partialTransferResult))
                            {
                                orderDataReader.DeleteLastTimestampOnClose = true;
                                break;
                            }
                            #region Aufträge

                            // den akutellen Zähler erhöhen
                            count++;
                            SetWaitingSubText(waitingDialog, $" {waitingSubText} {count} von {allOrders}");

                            // References are resolved before the order joins the package. If they
                            // fail, this order alone is skipped, because the exception comes
                            // before Add.
                            GetActualReferencedData(order, refreshReferencedDataFromDataProvider, dataTransferResult);

                            orderForXmlList.Add(order);
                            countForXmlPackage++;

                            // Example with 25 orders and a package size of 10: packages of 10 and
                            // 10 are sent inside the loop, and the last 5 after it.
                            if (countForXmlPackage >= maxOrderForXmlPackage)//Send order-Package(xml)
                            {
                                // The count is passed in and returned, because
                                // SaveOrderPackageAsXml adds a package's size only when the whole
                                // package was saved.
                                countSuccessful = this.SaveOrderPackageAsXml(waitingDialog, waitingSubTextWrite, orderForXmlList, countSuccessful, partialTransferResult);

                                // Starts a fresh list, so the package just sent is not modified
                                // afterwards.
                                orderForXmlList = new List<IOrder>(maxOrderForXmlPackage);
                                countForXmlPackage = 0;
                            }
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            //Log & QM
                            if (ex.IsDmsException())
                            {
                                ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OrderMasterDataTransferManagerModule.TransferOrders, Namespace.TraceCategory, partialTransferResult, ex, GetBez(order));
                            }
                            else
                            {
                                throw;
                            }
                        }

                        // den nächsten DTO-Element abfragen
                        order = orderDataReader.GetNext();
                    }
                    // Runs after a cancel as well, so orders already collected before the break
                    // are still saved.
                    if (orderForXmlList.Any())
                    {
                        countSuccessful = this.SaveOrderPackageAsXml(waitingDialog, waitingSubTextWrite, orderForXmlList, countSuccessful, partialTransferResult);
                    }
                }
                else
                {

                    while (order != null)
                    {
                        try
                        {
                            if (this.CheckWaitingCanceled(waitingDialog, partialTransferResult))
                            {
                                orderDataReader.DeleteLastTimestampOnClose = true;
                                break;
                            }
                            #region Aufträge

                            // den akutellen Zähler erhöhen
                            count++;
                            SetWaitingSubText(waitingDialog, $" {waitingSubText} {count} von {allOrders}");

                            // Daten in die DMS-Datenbank übernehmen
                            this.SaveOrderToDms(order, orderComparer, refreshReferencedDataFromDataProvider, dataTransferResult);
                            this.MasterDataTransferCacheManager.AddOrderToSddCache(order);
                            // Incremented only after both the save and the cache entry succeed.
                            countSuccessful++;
                        }
                        catch (Exception ex)
                        {
                            //Log & QM
                            if (ex.IsDmsException())
                            {
                                ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OrderMasterDataTransferManagerModule.TransferOrders, Namespace.TraceCategory, partialTransferResult, ex, GetBez(order));
                            }
                            else
                            {
                                throw;
                            }
                        }

                        #endregion

                        // den nächsten DTO-Element abfragen
                        order = orderDataReader.GetNext();
                    }
                }

                // Example: 25 orders where the second XML package of 10 failed protocol 15 of 25.
                ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OrderMasterDataTransferManagerModule.TransferOrders, Namespace.TraceCategory, partialTransferResult, countSuccessful, (int)allOrders, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleOrder");

                return partialTransferResult;
            }
        }

        /// <summary>
        /// Serializes one package, saves it in a single SaveOrders call and caches its orders.
        /// Success adds the full package size to countSuccessful. On failure nothing of the package
        /// is counted or cached, the XML is dumped, and a DMS failure becomes an error on
        /// transferResult.
        /// </summary>
        int SaveOrderPackageAsXml(IWaitDialog waitingDialog, string waitingSubTextWrite, IList<IOrder> orderForXmlList, int countSuccessful, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,
                OrderMasterDataTransferManagerModule.SaveOrderPackageAsXml, null, Namespace.TraceCategory, this))
            {
                // Stays empty when serialization itself failed, so the dump then receives an empty
                // text.
                string orderXml = string.Empty;
                try
                {
                    SetWaitingSubText(waitingDialog, waitingSubTextWrite);

                    orderXml = this.OrderListToXml(orderForXmlList);

                    OrderPersistenceService.SaveOrders(orderXml, "transferxml");

                    // The whole package counts as one unit: every order in it succeeds or none
                    // does.
                    countSuccessful += orderForXmlList.Count;
                    foreach (IOrder order in orderForXmlList)
                    {
                        this.MasterDataTransferCacheManager.AddOrderToSddCache(order);
                    }
                }
                catch (Exception ex)
                {
                    // The dump happens before the exception is classified, so it is written for
                    // rethrown exceptions too.
                    MasterDataTransferHelper.DumpXml("OrderXml", orderXml, ex);

                    //Log & QM
                    if (ex.IsDmsException())
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OrderMasterDataTransferManagerModule.SaveOrderPackageAsXml, Namespace.TraceCategory, transferResult, ex, null,"Schwerer Fehler bei der Übernahme der Aufträge!");
                    }
                    else
                    {
                        throw;
                    }
                }

                return countSuccessful;
            }
        }

        /// <summary>
        /// Inserts the order when no DMS order has its year number. Otherwise it updates the DMS
        /// order, but only when the comparer finds a difference. Unchanged orders cause no write at
        /// all. The year number is the matching key, not the Guid.
        /// </summary>
        void SaveOrderToDms(IOrder order, OrderEqualityComparer orderComparer, bool refreshDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,
            OrderMasterDataTransferManagerModule.SaveOrderToDms, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(order, "order");
                Guard.ArgumentNotNull(orderComparer, "orderComparer");

                string yearNumber = order.YearNumber;
                // Replaces the order's reference objects with cached instances before comparing,
                // so the comparison and the copy both use resolved references.
                this.GetActualReferencedData(order, refreshDataFromDataProvider, dataTransferResult);

                IOrder dbOrder = OrderPersistenceService.GetOrderByYearNumber(yearNumber);

                if (dbOrder != null)
                {
                    // When the orders are equal, the stored row is left untouched, including its
                    // modify user and index state.
                    if (!dbOrder.EqualsTo(order, orderComparer))
                    {
                        this.SetRelevantData(dbOrder, order);
                        OrderPersistenceService.UpdateOrder(dbOrder);
                    }
                }
                else
                {
                    // A new DTO starts empty, so every value it ends up with comes from
                    // SetRelevantData.
                    dbOrder = DmsServiceProvider.GetDto<IOrder>();
                    this.SetRelevantData(dbOrder, order);
                    OrderPersistenceService.InsertOrder(dbOrder);
                }
            }
        }


        /// <summary>
        /// Replaces Company, Branch, SubjectGroup and CostCentre on the order with the cached
        /// objects for their Guids. It also replaces the client, when one is set. Only the company
        /// and client lookups receive the refresh flag. The four reference objects must be
        /// non-null, because their Guid is read directly.
        /// </summary>
        void GetActualReferencedData(IOrder order, bool refreshDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            order.Company = this.MasterDataTransferCacheManager.GetCompanyByGuid(order.Company.Guid, refreshDataFromDataProvider);
            order.Branch = this.MasterDataTransferCacheManager.GetBranchByGuid(order.Branch.Guid);
            order.SubjectGroup = this.MasterDataTransferCacheManager.GetSubjectGroupByGuid(order.SubjectGroup.Guid);
            order.CostCentre = this.MasterDataTransferCacheManager.GetCostCentreByGuid(order.CostCentre.Guid);

            // The client reference is optional. A blank Guid leaves order.Client as it came from
            // the provider.
            string clientGuid = order.Client.Guid;
            if (!string.IsNullOrWhiteSpace(clientGuid))
            {
                IClient client = this.MasterDataTransferCacheManager.GetClientByGuid(clientGuid, refreshDataFromDataProvider, dataTransferResult);
                // A missing client, or one whose Guid does not match, is rejected with a business
                // exception instead of attaching the wrong client.
                if (client == null || !client.Guid.GuidEquals(clientGuid))
                {
                    throw new DmsAppComponentsBusinessException($"No client for caseFile from DataProvider! Guid: {clientGuid}");
                }
                order.Client = client;
            }
        }

        /// <summary>
        /// Writes the current time to TransAllOrdersOk only when the result is Ok. A failure to
        /// write, for which IsDmsException is true, becomes a warning on the result and does not
        /// abort the transfer.
        /// </summary>
        void SetPropertyTransAllOrdersOk(TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,
                OrderMasterDataTransferManagerModule.SetPropertyTransAllOrdersOk, null, Namespace.TraceCategory, this))
            {
                try
                {
                    if (transferResult.ResultCode == ResultCode.Ok)
                    {
                        // Als DateTime setzen
                        PropertyPersistenceService.SetPropertyDateTimeNow("TransAllOrdersOk");
                    }
                }
                catch (Exception ex)
                {
                    //Log & QM
                    if (ex.IsDmsException())
                    {
                        DmsRecorder.RecordError(Reasons.Error, OrderMasterDataTransferManagerModule.TransferOrders, Namespace.TraceCategory, ex);

                        ProtocolMasterDataTransferManager.ProtcolAndResultWarning(OrderMasterDataTransferManagerModule.SetPropertyTransAllOrdersOk, Namespace.TraceCategory, transferResult, null, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_SetPropertyTransAllOrdersOk_Error", ex, false, "TransAllOrdersOk");
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }


        /// <summary>
        /// Same as SetPropertyTransAllOrdersOk, but for the changed-orders timestamp
        /// TransChaOrdersOk.
        /// </summary>
        void SetPropertyTransChangedOrdersOk(TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Warning,
                OrderMasterDataTransferManagerModule.SetPropertyTransChangedOrdersOk, null, Namespace.TraceCategory, this))
            {
                try
                {
                    if (transferResult.ResultCode == ResultCode.Ok)
                    {
                        // Als DateTime setzen
                        PropertyPersistenceService.SetPropertyDateTimeNow("TransChaOrdersOk");
                    }
                }
                catch (Exception ex)
                {
                    //Log & QM
                    if (ex.IsDmsException())
                    {
                        DmsRecorder.RecordError(Reasons.Error, OrderMasterDataTransferManagerModule.TransferOrders, Namespace.TraceCategory, ex);

                        ProtocolMasterDataTransferManager.ProtcolAndResultWarning(OrderMasterDataTransferManagerModule.SetPropertyTransChangedOrdersOk, Namespace.TraceCategory, transferResult, null, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Order_SetPropertyTransAllOrdersOk_Error", ex, false, "TransChaOrdersOk");
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }


        /// <summary>
        /// Copies a provider order onto a DMS order. It sets the modify user to "transfer" and the
        /// index state to 0, copies the scalar fields, and then the resolved reference objects.
        /// Insert and update both go through here, so the two markers are set on every written
        /// order.
        /// </summary>
        void SetRelevantData(IOrder target, IOrder source)
        {
            using (DmsRecorder.RecordScope(Reasons.Details,
            OrderMasterDataTransferManagerModule.SetRelevantData, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(target, "target");
                Guard.ArgumentNotNull(source, "source");

                // UserName auf "transfer" setzen, wird Programmweit als Transfer interpretiert
                target.SysModifyUser = "transfer";

                // setze den Wert für Indexiert auf 0
                target.SysIndexState = 0;

                // The scalar fields are copied first, then the reference objects that
                // GetActualReferencedData already resolved on source.
                TransferOrderData(target, source);

                // Externe Referenzdaten müssen nachgezogen werden
                target.Company = source.Company;
                target.Branch = source.Branch;
                target.SubjectGroup = source.SubjectGroup;
                target.CostCentre = source.CostCentre;
                target.Client = source.Client;
            }
        }

        /// <summary>
        /// Copies the scalar fields, Guid included, so an updated row takes the provider's Guid. A
        /// new IOrder field must be added here to be written: any field not listed keeps its stored
        /// value on update and its DTO default on insert.
        /// </summary>
        void TransferOrderData(IOrder target, IOrder source)
        {
            target.YearNumber = source.YearNumber;
            target.StateOfOrder = source.StateOfOrder;
            target.StateOfSettlement = source.StateOfSettlement;
            target.AssessmentYear = source.AssessmentYear;
            target.CreationDate = source.CreationDate;
            target.FiscalYear = source.FiscalYear;
            target.Name = source.Name;
            target.Type = source.Type;
            target.TypeGroup = source.TypeGroup;
            target.TypeGroupName = source.TypeGroupName;
            target.TypeName = source.TypeName;
            target.PartnerNumber = source.PartnerNumber;
            target.PartnerName = source.PartnerName;
            target.ResponsibleEmployee = source.ResponsibleEmployee;
            target.Guid = source.Guid;
        }
        #endregion
    }
}
