/*
 * Exposes order reads, writes and relation refreshes as a plugin service, built the same way as
 * the case file service. Collaborators are resolved lazily from the work item and cached. Single
 * reads and writes use the typed data model access for IOrder. Relation refreshes and the XML bulk
 * save go to the order consistency manager. The advocate default order comes from configuration
 * and is then re-read by year number. Data access failures, and for reads also
 * InvalidOperationException, surface as DmsBusinessException. Refresh methods run inside a
 * recorder scope and skip a null argument or a missing key.
 */
using System;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Base.Data.PlugIn;

namespace Torderel.PeldeRel.Shared.Base.Business
{
    [Torderel.Framework.PlugInModel.Service(typeof(IOrderPersistenceService))]
    public sealed class OrderPersistenceService : IOrderPersistenceService
    {
        /// <summary>
        /// Only field set at construction; the four caches below are filled on first use by their
        /// properties.
        /// </summary>
        private readonly WorkItem _workItem;
        private IConfigurationService _configurationService;
        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<IOrder> _orderDataModelAccess;
        private IOrderDataConsistencyManager _orderDataConsistencyManager;

        public OrderPersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        /// <summary>
        /// Used only by GetAdvocateDefault; resolved from the work item on first read and kept,
        /// with a retry on the next read if the lookup gave null.
        /// </summary>
        private IConfigurationService ConfigurationService
        {
            get
            {
                return _configurationService
                       ?? (_configurationService = _workItem.Services.Get<IConfigurationService>());
            }
        }

        private IDmsDataModelAccessService DataModelAccessService
        {
            get
            {
                return _dataModelAccessService
                       ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());
            }
        }

        /// <summary>
        /// Every refresh method and SaveOrders go through this property, so the manager is looked
        /// up once per service instance.
        /// </summary>
        private IOrderDataConsistencyManager OrderDataConsistencyManager
        {
            get
            {
                return _orderDataConsistencyManager
                       ?? (_orderDataConsistencyManager = _workItem.Services.Get<IOrderDataConsistencyManager>());
            }
        }

        /// <summary>
        /// The first read resolves DataModelAccessService if needed and then builds the typed
        /// access from it.
        /// </summary>
        private IDmsDataModelAccess<IOrder> OrderDataModelAccess
        {
            get { return _orderDataModelAccess
                         ?? (_orderDataModelAccess = DataModelAccessService.AsDataModelAccess<IOrder>()); }
        }

        public IOrder GetOrderByYearNumber(string yearNumber)
        {
            // A null year number fails the guard before any query; other values are compared as
            // given, together with SysIndexState below 65000.
            Guard.ArgumentNotNull(yearNumber, "yearNumber");

            try
            {
                return OrderDataModelAccess.ReadSingle(
                    c => c.YearNumber == yearNumber
                    && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException e)
            {
                throw new DmsBusinessException("Error while reading order by yearNumber : " + yearNumber, e);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading order by yearNumber: " + yearNumber, e);
            }
        }

        /// <summary>
        /// Only DmsDataAccessException is caught here, so a DmsBusinessException thrown by
        /// GetOrderByYearNumber passes through unchanged rather than being wrapped twice.
        /// </summary>
        public IOrder GetAdvocateDefault()
        {
            try
            {
                // Step one: configuration supplies the default order, whose YearNumber is the only
                // value used from it.
                var advocateDefaultOrder = ConfigurationService.GetAdvocateDefaultOrder();

                // Step two: the order is read back from the data store by that year number, so the
                // caller gets the stored record under the same SysIndexState condition as any
                // other single read.
                var advocateDefaultOder =
                    GetOrderByYearNumber(advocateDefaultOrder.YearNumber);
                return advocateDefaultOder;
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading the order for advodate default.", e);
            }
        }

        public IOrder GetOrder(System.Linq.Expressions.Expression<System.Func<IOrder, bool>> filterExpression)
        {
            try
            {
                // The caller's filter is passed to ReadSingle together with the fixed condition
                // SysIndexState < 65000.
                return OrderDataModelAccess.ReadSingle(
                    filterExpression,
                    o => o.SysIndexState < 65000);
            }
            catch (InvalidOperationException e)
            {
                throw new DmsBusinessException("Error while reading single user.", e);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading single user.", e);
            }
        }

        public IOrder InsertOrder(IOrder order)
        {
            try
            {
                // The same instance that was passed in is returned after Insert; no re-read takes
                // place.
                OrderDataModelAccess.Insert(order);
                return order;
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while inserting a order.", e);
            }
        }

        public void UpdateOrder(IOrder order)
        {
            try
            {
                // Only DmsDataAccessException is translated; InvalidOperationException from Update
                // is not caught here.
                OrderDataModelAccess.Update(order);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while updating a order.", e);
            }
        }

        public IOrder SaveOrder(IOrder order)
        {
            try
            {
                // Delegates to Save rather than Insert or Update, and returns the given instance.
                OrderDataModelAccess.Save(order);
                return order;
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while saving a order.", e);
            }
        }

        /// <summary>
        /// Refreshes the redundant relations to the given company and its company structure of all Orders.
        /// </summary>
        public void RefreshRedundantRelationCompanyAndStructures(ICompany company)
        {
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.OrderPersistenceServiceModule.RefreshRedundantRelationCompanyAndStructures))
            {
                // Here the guards sit inside the try block, unlike the client and case file
                // refreshes. They throw nothing, so the order makes no difference to the outcome.
                try
                {
                    if (company == null)
                    {
                        return;
                    }

                    // An Identifier of 0 or below, for example -1, ends the call without touching
                    // the consistency manager.
                    if (company.Identifier <= 0)
                    {
                        return;
                    }

                    OrderDataConsistencyManager.RefreshRedundantRelationCompanyAndStructures(company.Identifier);
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException(
                        "Error while refreshing redundant order data - company and structures.",
                        e);
                }
            }
        }

        /// <summary>
        /// Refreshes the redundant relations to company and company structure of all Orders.
        /// </summary>
        public void RefreshRedundantRelationCompaniesAndStructures()
        {
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.OrderPersistenceServiceModule.RefreshRedundantRelationCompaniesAndStructures))
            {
                try
                {
                    // Refreshes all orders for all companies in one call; there is no argument to
                    // check.
                    OrderDataConsistencyManager.RefreshRedundantRelationCompaniesAndStructures();
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException(
                        "Error while refreshing redundant order data - company and structures.",
                        e);
                }
            }
        }

        /// <summary>
        /// Refreshes the redundant relations to all Clients of all Orders.
        /// </summary>
        public void RefreshRedundantRelationClients()
        {
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.OrderPersistenceServiceModule.RefreshRedundantRelationClients))
            {
                try
                {
                    OrderDataConsistencyManager.RefreshRedundantRelationClients();
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException("Error while refreshing redundant order data - clients.", e);
                }
            }
        }

        /// <summary>
        /// Refreshes the redundant relations to a specific client of all Orders.
        /// </summary>
        public void RefreshRedundantRelationClient(IClient client)
        {
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.OrderPersistenceServiceModule.RefreshRedundantRelationClient))
            {
                if (client == null)
                {
                    return;
                }

                // A client Identifier that is null, empty or whitespace such as "  " ends the call
                // early.
                if (string.IsNullOrWhiteSpace(client.Identifier))
                {
                    return;
                }

                try
                {
                    OrderDataConsistencyManager.RefreshRedundantRelationClient(client.Identifier);
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException(
                        "Error while refreshing redundant order data - clientId: " + client.Identifier,
                        e);
                }
            }
        }

        /// <summary>
        /// Refreshes the relation to CaseFile.
        /// </summary>
        public void RefreshRelationToCaseFile(ICaseFile caseFile)
        {
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.OrderPersistenceServiceModule.RefreshRelationToCaseFile))
            {
                if (caseFile == null)
                {
                    return;
                }

                // The case file's CaseFileReference.Number is the key handed to the consistency
                // manager; a blank number skips the refresh.
                if (string.IsNullOrWhiteSpace(caseFile.CaseFileReference.Number))
                {
                    return;
                }

                try
                {
                    OrderDataConsistencyManager.RefreshRelationToCaseFile(caseFile.CaseFileReference.Number);
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException(
                        "Error while refreshing relation to casefile: " + caseFile.CaseFileReference.Number,
                        e);
                }
            }
        }

        /// <summary>
        /// Refreshes the relation to CaseFiles.
        /// </summary>
        public void RefreshRelationToCaseFiles()
        {
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.OrderPersistenceServiceModule.RefreshRelationToCaseFiles))
            {
                try
                {
                    // Refreshes the case file relation of every order at once, where
                    // RefreshRelationToCaseFile handles a single case file number.
                    OrderDataConsistencyManager.RefreshRelationToCaseFiles();
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException("Error while refreshing relation to casefiles.", e);
                }
            }
        }


        /// <summary>
        /// Saving many orders in one step as xml.
        /// </summary>
        /// <param name="xml">
        /// The xml.
        /// </param>
        /// <param name="sysModifyUserName">
        /// The data access user name to set in the modify property for every order.
        /// </param>
        public void SaveOrders(string xml, string sysModifyUserName)
        {
            try
            {
                // The XML and user name are passed through unchecked; only DmsDataAccessException
                // from the consistency manager is translated.
                OrderDataConsistencyManager.SaveOrders(xml, sysModifyUserName);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while saving orders as xml.", e);
            }
        }
    }
}
