/*
 * Which transfers this installation offers: a kind of master data is selectable when its source is there.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface IMasterDataTransferEnvironmentService
    {
        bool IsClientTransferSelectable();

        bool IsPfbTransferSelectable();

        bool IsOrderTransferSelectable();

        bool IsCaseFileTransferSelectable();
    }
}
