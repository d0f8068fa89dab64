/*
 * The master-data transfer as a whole: whether this installation's environment allows a transfer (a master data
 * system is configured in the DMS; with throwException a refusal is thrown, else it is returned in the result), and a
 * run of the kinds the options take (clients, orders, case files with their units), each into its part of the result.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface IMasterDataTransferManager
    {
        TransferResult CheckValidEnvironmentForMasterDataTransfer(bool throwException);

        DataTransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions);
    }
}
