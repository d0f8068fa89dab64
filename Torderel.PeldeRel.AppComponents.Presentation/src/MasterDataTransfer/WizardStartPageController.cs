/*
 * The controller of the wizard's start page (the wizard's frame): it binds the page's buttons to the wizard's actions
 * (their Enabled state follows the action's status, a click runs the action) and hands the page workspace to the
 * wizard's main work item, which shows the pages in it.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    using System.Windows.Forms;
    using Torderel.Framework.ActionModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    public sealed class WizardStartPageController : Controller
    {
        public const string BackActionKey = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.ActionKeys.Back";

        public const string NextActionKey = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.ActionKeys.Next";

        public const string FinishActionKey = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.ActionKeys.Finish";

        public const string CloseActionKey = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.ActionKeys.Close";

        public WizardStartPageController()
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.WizardStartPageControllerModule.Constructor, null, Namespace.TraceCategory, this))
            {
            }
        }

        public void AddActionBinding(Button button, string actionKey)
        {
            var host = this.WorkItem.Services.Get<IActionSourceHost>(true);
            var source = host.GetActionSource(actionKey) ?? host.AddNewActionSource(actionKey);
            source.AddNewActionStatusBinding(button, "Enabled", "Executable");
            source.AddNewActionTargetBinding(button, "Click");
        }

        public void StartWizard(IWorkspace pageWorkspace) => this.AsWorkflowHandler<IMasterDataTransferMainWorkItem>().StartWizard(pageWorkspace);
    }
}
