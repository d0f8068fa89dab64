/*
 * The main work item of the master-data transfer wizard: its start page (the wizard's frame) hands it the workspace the
 * wizard's pages are shown in.
 */
using Torderel.Framework.PresentationModel.Workspaces;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer
{
    public interface IMasterDataTransferMainWorkItem
    {
        void StartWizard(IWorkspace pageWorkspace);
    }
}
