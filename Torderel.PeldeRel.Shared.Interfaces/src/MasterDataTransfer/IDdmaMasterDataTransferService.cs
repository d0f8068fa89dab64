/*
 * Master-data transfer into the DDMA archive: one client, order or case file by its number.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer
{
    public interface IDdmaMasterDataTransferService
    {
        bool GetClient(string clientNumber);
        bool GetOrder(string yearNumber);
        bool GetCaseFile(string registerNumber);
    }
}
