/*
 * Master-data transfer for downstream archiving: one client, order or case file by its number; 1 when taken over, else 0.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer
{
    public interface IDownstreamArchivingMasterDataTransferService
    {
        int GetClient(string clientNumber);
        int GetOrder(string yearNumber);
        int GetCaseFile(string registerNr);
    }
}
