/*
 * The work item of the master-data transfer wizard: told of each change of the selection page's options.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer
{
    public interface IMasterDataTransferWizardWorkItem
    {
        void OnMasterDataSelectionChanged(DataTransferOptions options);
    }
}
