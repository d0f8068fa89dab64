/*
 * The work item of the command-line help page: told when its close button is clicked.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer
{
    public interface ICommandLineHelpWorkItem
    {
        void OnButtonCloseClicked();
    }
}
