/*
 * Master-data transfer for the rich client: clients, orders and case files browsed with the legacy update options.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer
{
    public interface IRichClientMasterDataTransferService
    {
        bool GetClient(RichClientBrowsingOptions options);
        bool GetOrder(RichClientBrowsingOptions options);
        bool GetCaseFile(RichClientBrowsingOptions options);
    }
}
