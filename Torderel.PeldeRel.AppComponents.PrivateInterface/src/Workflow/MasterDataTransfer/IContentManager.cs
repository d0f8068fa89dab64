/*
 * Fills the start page's workspace with the master-data transfer's content: the command-line help or the wizard.
 */
using Torderel.Framework.PresentationModel.Workspaces;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer
{
    public interface IContentManager
    {
        void StartCommandLineHelp(IWorkspace workspace);

        void StartMasterDataTransferWizard(IWorkspace workspace);
    }
}
