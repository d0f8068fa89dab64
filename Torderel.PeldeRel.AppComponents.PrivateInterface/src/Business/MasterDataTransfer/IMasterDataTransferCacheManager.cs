/*
 * The master-data transfer's cache of the records the transferred ones reference (companies and their structure,
 * clients, orders, units, clerks): read from the DMS on a miss, transferred from the source first when a refresh is
 * asked for; ClearCache drops everything held.
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface IMasterDataTransferCacheManager
    {
        void ClearCache();

        ICompany GetCompanyByGuid(string guid, bool refreshDataFromDataProvider);

        IBranch GetBranchByGuid(string guid);

        ISubjectGroup GetSubjectGroupByGuid(string guid);

        ICostCentre GetCostCentreByGuid(string guid);

        void TransferClients(IWaitDialog waitingDialog, IList<Guid> clientGuidList, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult);

        IClient GetClientByGuid(string guid, bool refreshDataFromDataProvider, DataTransferResult dataTransferResult);

        void AddClientToSddCache(IClient client);

        IOrder GetOrderByYearNumber(string yearNumber, bool refreshDataFromDataProvider, DataTransferResult dataTransferResult);

        void AddOrderToSddCache(IOrder order);

        void TransferOrders(IWaitDialog waitingDialog, IList<string> orderYearNumberList, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult);

        IUnit GetUnitByNumber(string number, bool refreshFromDataProvider);

        void InitAllClerksFromDataProvider(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner);

        IClerk GetClerkByGuidFromDataProvider(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, string guid);
    }
}
