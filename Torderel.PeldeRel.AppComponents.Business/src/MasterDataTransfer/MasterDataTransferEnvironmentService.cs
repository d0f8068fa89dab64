/*
 * Which transfers this installation offers: a kind of master data is selectable when the data provider of its source
 * system is registered (clients and PFBs: IClientDataProvider, orders: IOrderDataProvider, case files:
 * ILawyerDataProvider); client groups go along where the configuration names EoComfort as the master data system. The
 * cache's single transfers get options that take only their kind, narrowed to the records asked for.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces.Services;

    /// <summary>
    /// Keeps no state except the work item: every answer is read fresh from the registered services
    /// or the configuration, and each options factory returns a new DataTransferOptions.
    /// </summary>
    [Service(typeof(IMasterDataTransferEnvironmentService))]
    public sealed class MasterDataTransferEnvironmentService : IMasterDataTransferEnvironmentService
    {
        private readonly WorkItem workItem;

        public MasterDataTransferEnvironmentService([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Get with false and a null test turn a missing provider into false.
        /// </summary>
        public bool IsClientTransferSelectable() => this.workItem.Services.Get<IClientDataProvider>(false) != null;

        /// <summary>
        /// The PFB transfer uses the same condition as the client transfer and cannot differ from
        /// it.
        /// </summary>
        public bool IsPfbTransferSelectable() => this.IsClientTransferSelectable();

        public bool IsOrderTransferSelectable() => this.workItem.Services.Get<IOrderDataProvider>(false) != null;

        public bool IsCaseFileTransferSelectable() => this.workItem.Services.Get<ILawyerDataProvider>(false) != null;

        /// <summary>
        /// Unlike the selectability checks, the configuration service is requested with true.
        /// </summary>
        public bool IsClientGroupTransferPossible() => this.workItem.Services.Get<IConfigurationService>(true).IsMasterDataSystemEoComfort();

        /// <summary>
        /// Only Clients is switched on. Unlike the other factories, the refresh flag goes to
        /// SetFilterSpecificClientGuid rather than into the initializer.
        /// </summary>
        public DataTransferOptions CreateOptionsForSingleClientOnlyForCache(Guid clientGuid, bool refreshReferencedDataFromDataProvider)
        {
            var options = new DataTransferOptions { Clients = true };
            options.SetFilterSpecificClientGuid(clientGuid, refreshReferencedDataFromDataProvider);
            return options;
        }

        public DataTransferOptions CreateOptionsForMultipleClientsOnlyForCache(IList<Guid> clientGuidList, bool refreshReferencedDataFromDataProvider)
        {
            // Every kind flag other than Clients keeps its default.
            var options = new DataTransferOptions { Clients = true, RefreshReferencedDataFromDataProvider = refreshReferencedDataFromDataProvider };
            // NoFilter is cleared and the list flag is set together with the GUID list itself.
            options.FilterClients.NoFilter = false;
            options.FilterClients.SpecificClientGuidList = true;
            options.FilterClients.SearchClientGuidList = clientGuidList;
            return options;
        }

        /// <summary>
        /// Only Orders is set; the order is selected by its year number, the same key that
        /// OrderEqualityComparer hashes.
        /// </summary>
        public DataTransferOptions CreateOptionsForSingleOrderOnlyForCache(string yearNumber, bool refreshReferencedDataFromDataProvider)
        {
            var options = new DataTransferOptions { Orders = true, RefreshReferencedDataFromDataProvider = refreshReferencedDataFromDataProvider };
            options.FilterOrders.NoFilter = false;
            options.FilterOrders.SpecificOrder = true;
            options.FilterOrders.SearchYearNumber = yearNumber;
            return options;
        }

        /// <summary>
        /// Same flags as the single-order factory, but with the list flag and a list of year
        /// numbers.
        /// </summary>
        public DataTransferOptions CreateOptionsForMultipleOrdersOnlyForCache(IList<string> yearNumberList, bool refreshReferencedDataFromDataProvider)
        {
            var options = new DataTransferOptions { Orders = true, RefreshReferencedDataFromDataProvider = refreshReferencedDataFromDataProvider };
            options.FilterOrders.NoFilter = false;
            options.FilterOrders.SpecificOrderList = true;
            options.FilterOrders.SearchYearNumberList = yearNumberList;
            return options;
        }

        /// <summary>
        /// No kind flag is set:
        /// CompanyAndStructureMasterDataTransferManager.ExecuteMasterDataTransfer reads only
        /// FilterCompanies, where SpecificCompany selects the lookup by SearchCompanyGuid and the
        /// single-transfer report.
        /// </summary>
        public DataTransferOptions CreateOptionsForSingleCompanyOnly(Guid companyGuid, bool refreshReferencedDataFromDataProvider)
        {
            var options = new DataTransferOptions { RefreshReferencedDataFromDataProvider = refreshReferencedDataFromDataProvider };
            options.FilterCompanies.NoFilter = false;
            options.FilterCompanies.SpecificCompany = true;
            options.FilterCompanies.SearchCompanyGuid = companyGuid;
            return options;
        }

        /// <summary>
        /// Like the company factory, sets no kind flag, only the unit filter with its number.
        /// </summary>
        public DataTransferOptions CreateOptionsForSingleUnitOnly(int unitNumber, bool refreshReferencedDataFromDataProvider)
        {
            var options = new DataTransferOptions { RefreshReferencedDataFromDataProvider = refreshReferencedDataFromDataProvider };
            options.FilterUnits.NoFilter = false;
            options.FilterUnits.SpecificUnit = true;
            options.FilterUnits.SearchUnitNumber = unitNumber;
            return options;
        }
    }
}
