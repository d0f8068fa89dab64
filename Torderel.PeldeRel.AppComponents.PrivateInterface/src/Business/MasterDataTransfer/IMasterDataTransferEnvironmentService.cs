/*
 * Which transfers this installation offers: a kind of master data is selectable when its source is there; client
 * groups are transferred where the master data system is EoComfort. Also the options of the single transfers the
 * master-data cache runs (one or several clients or orders, one company, one unit), each without the others.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface IMasterDataTransferEnvironmentService
    {
        bool IsClientTransferSelectable();

        bool IsPfbTransferSelectable();

        bool IsOrderTransferSelectable();

        bool IsCaseFileTransferSelectable();

        bool IsClientGroupTransferPossible();

        DataTransferOptions CreateOptionsForSingleClientOnlyForCache(Guid clientGuid, bool refreshReferencedDataFromDataProvider);

        DataTransferOptions CreateOptionsForMultipleClientsOnlyForCache(IList<Guid> clientGuidList, bool refreshReferencedDataFromDataProvider);

        DataTransferOptions CreateOptionsForSingleOrderOnlyForCache(string yearNumber, bool refreshReferencedDataFromDataProvider);

        DataTransferOptions CreateOptionsForMultipleOrdersOnlyForCache(IList<string> yearNumberList, bool refreshReferencedDataFromDataProvider);

        DataTransferOptions CreateOptionsForSingleCompanyOnly(Guid companyGuid, bool refreshReferencedDataFromDataProvider);

        DataTransferOptions CreateOptionsForSingleUnitOnly(int unitNumber, bool refreshReferencedDataFromDataProvider);
    }
}
