/*
 * The master-data transfer's single transfers that other components ask for: one client, one client with one of
 * its orders, or one case file, each by its GUID (and the order's year number); showUi says whether the transfer
 * may show its dialogs. The result says whether the item was transferred.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer
{
    using System;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;

    public interface IMasterDataTransferOrchestratorWorkItem
    {
        TransferResult RunMasterDataTransferSingleClientOnly(Guid clientGuid, bool showUi);

        TransferResult RunMasterDataTransferSingleClientAndOrder(Guid clientGuid, string yearNumber, bool showUi);

        TransferResult RunMasterDataTransferSingleCaseFile(Guid caseFileGuid, bool showUi);
    }
}
