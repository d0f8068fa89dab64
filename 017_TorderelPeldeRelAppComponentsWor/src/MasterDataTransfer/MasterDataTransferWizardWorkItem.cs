/*
 * The work item of the master-data transfer wizard's selection page: it tells the page through State which kinds of
 * master data this installation offers (IMasterDataTransferEnvironmentService) and keeps the options the user picks
 * ("...MasterDataTransferWizardWorkItem.SelectedOptions"). Whether a last transfer date of changed orders and case
 * files exists is not known without their source systems, so the "changed" filters stay off.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer
{
    using Torderel.Framework.PresentationModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    public class MasterDataTransferWizardWorkItem : UIWorkItem, IMasterDataTransferWizardWorkItem
    {
        private const string Prefix = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.";

        protected override void OnRunStarted()
        {
            using (DmsRecorder.RecordScope(Reasons.StartUp, MasterDataTransferWizardWorkItemModule.OnRunStarted, null, Namespace.TraceCategory, this))
            {
                base.OnRunStarted();
                var environment = this.Services.Get<IMasterDataTransferEnvironmentService>(true);
                this.State[Prefix + "ClientsSelectable"] = environment.IsClientTransferSelectable();
                this.State[Prefix + "PfbSelectable"] = environment.IsPfbTransferSelectable();
                this.State[Prefix + "OrdersSelectable"] = environment.IsOrderTransferSelectable();
                this.State[Prefix + "CaseFilesSelectable"] = environment.IsCaseFileTransferSelectable();
                this.State[Prefix + "IsOrderTransferDateAvailable"] = false;
                this.State[Prefix + "IsCaseFileTransferDateAvailable"] = false;
            }
        }

        public void OnMasterDataSelectionChanged(DataTransferOptions options)
        {
            using (DmsRecorder.RecordScope(Reasons.Event, MasterDataTransferWizardWorkItemModule.OnMasterDataSelectionChanged, null, Namespace.TraceCategory, this))
            {
                this.State[Prefix + "SelectedOptions"] = options;
            }
        }
    }
}
