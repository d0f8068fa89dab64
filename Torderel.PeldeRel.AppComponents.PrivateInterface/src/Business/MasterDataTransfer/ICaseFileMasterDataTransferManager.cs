/*
 * Transfers the case files of the source system (all, changed or specific ones, as the options ask) into the DMS,
 * adding what it transfers to the run's result.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface ICaseFileMasterDataTransferManager
    {
        TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult);
    }
}
