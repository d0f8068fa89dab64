/*
 * Transfers the companies of the source system with their structure (branches, subject groups, cost centres) into the
 * DMS as the options ask.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface ICompanyAndStructureMasterDataTransferManager
    {
        TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions);
    }
}
