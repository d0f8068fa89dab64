/*
 * Transfers every InboundDocumentType of the source system into the DMS, replacing those stored before.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface IInboundDocumentTypeMasterDataTransferManager
    {
        TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog);
    }
}
