/*
 * The work item of the master-data transfer wizard's selection page: it tells the page through State which kinds of
 * master data this installation offers (IMasterDataTransferEnvironmentService) and keeps the options the user picks
 * ("...MasterDataTransferWizardWorkItem.SelectedOptions"). Whether a last transfer date of changed orders and case
 * files exists is not known without their source systems, so the "changed" filters stay off. The summary page shows
 * the kinds picked (their names under "...Summary<Kind>", none for a kind not picked); TransferSelectedMasterData runs
 * the transfer of the picked options (IMasterDataTransferManager) and hands the result page the run's result
 * ("...DataTransferResult") and the names of the kinds it took ("...Results<Kind>", the companies and their structures
 * where the run took them).
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer
{
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ResourceDataModel;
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
                this.State[Prefix + "SummaryClients"] = this.KindName(options.Clients, "Clients");
                this.State[Prefix + "SummaryPfb"] = this.KindName(options.Pfb, "PFB");
                this.State[Prefix + "SummaryOrders"] = this.KindName(options.Orders, "Orders");
                this.State[Prefix + "SummaryCaseFiles"] = this.KindName(options.CaseFiles, "CaseFiles");
            }
        }

        public DataTransferResult TransferSelectedMasterData()
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessOperations, MasterDataTransferWizardWorkItemModule.TransferSelectedMasterData, null, Namespace.TraceCategory, this))
            {
                var options = (DataTransferOptions)this.State[Prefix + "SelectedOptions"] ?? new DataTransferOptions();
                var result = this.Services.Get<IMasterDataTransferManager>(true).ExecuteMasterDataTransfer(null, options);
                this.State[Prefix + "ResultsCompaniesAndStructures"] = this.KindName(result.CompanyAndStructuresResult.ResultCode != ResultCode.None, "CompaniesAndStructures");
                this.State[Prefix + "ResultsClients"] = this.KindName(options.Clients, "Clients");
                this.State[Prefix + "ResultsPfb"] = this.KindName(options.Pfb, "PFB");
                this.State[Prefix + "ResultsOrders"] = this.KindName(options.Orders, "Orders");
                this.State[Prefix + "ResultsCaseFiles"] = this.KindName(options.CaseFiles, "CaseFiles");
                this.State[Prefix + "DataTransferResult"] = result;
                return result;
            }
        }

        private string KindName(bool picked, string kind)
            => picked ? this.Services.Get<IResourceDataManager>(true).Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_MasterDataSelection" + kind, "Torderel.PeldeRel.AppComponents.Resources") : null;
    }
}
