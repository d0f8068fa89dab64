/*
 * The entry point of the master-data transfer plug-in (key Torderel.PeldeRel.AppComponents.MasterDataTransfer, which
 * MasterDataTransfer.exe's app.config loads): adds the orchestrator work item to the root work item, offers it there as
 * IMasterDataTransferOrchestratorWorkItem (the single transfers other components ask for) and runs it.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer
{
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    public sealed class MasterDataTransferPlugIn : IPlugIn
    {
        private readonly WorkItem rootWorkItem;
        private MasterDataTransferOrchestratorWorkItem workItem;

        public MasterDataTransferPlugIn([ServiceDependency] WorkItem rootWorkItem)
        {
            this.rootWorkItem = rootWorkItem;
        }

        public void Connect()
        {
            using (DmsRecorder.RecordScope(Reasons.StartUp, MasterDataTransferOrchestratorWorkItemModule.Connect, null, Namespace.TraceCategory, this))
            {
                this.workItem = this.rootWorkItem.WorkItems.AddNew<MasterDataTransferOrchestratorWorkItem>();
                this.rootWorkItem.Services.Add<IMasterDataTransferOrchestratorWorkItem>(this.workItem);
                this.workItem.Run();
            }
        }

        public void Disconnect() => this.workItem?.Terminate();
    }
}
