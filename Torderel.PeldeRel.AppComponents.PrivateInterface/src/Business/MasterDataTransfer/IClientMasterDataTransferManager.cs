/*
 * Transfers the clients of the source system (all, those having a performance lawyer, those referencing the selected
 * case files, or specific ones, as the options ask) into the DMS.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface IClientMasterDataTransferManager
    {
        TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions);
    }
}
