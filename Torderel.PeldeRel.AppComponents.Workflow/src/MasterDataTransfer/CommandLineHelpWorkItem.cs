/*
 * The work item of the command-line help page ("MasterDataTransfer.exe ?"): its close button ends the program by
 * closing the shell.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer
{
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    public class CommandLineHelpWorkItem : UIWorkItem, ICommandLineHelpWorkItem
    {
        public void OnButtonCloseClicked()
        {
            using (DmsRecorder.RecordScope(Reasons.Event, CommandLineHelpWorkItemModule.OnButtonCloseClicked, null, Namespace.TraceCategory, this))
            {
                (this.Services.Get<IShellWorkspace>(false)?.MainWindow.PlatformObject as Form)?.Close();
            }
        }
    }
}
