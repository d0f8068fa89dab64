/*
 * The rich client's selective master-data updates (TorriRio.CStammdaten.Update*Selectiv through the DMS service
 * provider) run as master-data transfers into the DMS: GetClient the clients, GetOrder the orders (the one of the year
 * number AuftragAj when given, else those changed since the last transfer when AuftrDerLetztenNTage is set, else all),
 * GetCaseFile the case files (with their units). Each answers whether its transfer may be taken as done (no error, no
 * cancel). The managers come from the host's root work item, or, in a COM host that has none, from a work item of its
 * own with the master-data transfer's business plug-in loaded.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.ExternalServices
{
    using System;
    using Torderel.Framework.ApplicationModel;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    [Service(typeof(IRichClientMasterDataTransferService))]
    [Torderel.PeldeRel.Shared.Interfaces.DmsService(typeof(IRichClientMasterDataTransferService))]
    public class RichClientMasterDataTransferService : IRichClientMasterDataTransferService
    {
        public const string BusinessPlugInKey = "Torderel.PeldeRel.AppComponents.Business";

        private readonly WorkItem workItem;

        public RichClientMasterDataTransferService([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        private RichClientMasterDataTransferService()
            : this(EnvironmentSupport.WorkItem as WorkItem ?? NewBusinessWorkItem())
        {
        }

        private static WorkItem NewBusinessWorkItem()
        {
            var businessWorkItem = new WorkItem();
            businessWorkItem.Services.Get<IPlugInManager>(true).LoadPlugIn(BusinessPlugInKey);
            return businessWorkItem;
        }

        public bool GetClient(RichClientBrowsingOptions options)
            => this.Run(RichClientMasterDataTransferServiceModule.GetClient, new DataTransferOptions { Clients = true }, r => r.ClientResult);

        public bool GetOrder(RichClientBrowsingOptions options)
        {
            var transferOptions = new DataTransferOptions { Orders = true };
            if (!string.IsNullOrWhiteSpace(options?.AuftragAj))
            {
                transferOptions.FilterOrders.NoFilter = false;
                transferOptions.FilterOrders.SpecificOrder = true;
                transferOptions.FilterOrders.SearchYearNumber = options.AuftragAj;
            }
            else if (options != null && options.AuftrDerLetztenNTage > 0)
            {
                transferOptions.FilterOrders.NoFilter = false;
                transferOptions.FilterOrders.ChangesSinceLastTransfer = true;
            }

            return this.Run(RichClientMasterDataTransferServiceModule.GetOrder, transferOptions, r => r.OrderResult);
        }

        public bool GetCaseFile(RichClientBrowsingOptions options)
            => this.Run(RichClientMasterDataTransferServiceModule.GetCaseFile, new DataTransferOptions { CaseFiles = true }, r => r.CaseFileResult);

        private bool Run(Torderel.Framework.Diagnostics.RealTimeTracing.OPCode opCode, DataTransferOptions options, Func<DataTransferResult, TransferResult> kind)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.BusinessOperations, opCode, null, Namespace.TraceCategory, this))
            {
                var result = kind(this.workItem.Services.Get<IMasterDataTransferManager>(true).ExecuteMasterDataTransfer(null, options));
                scope.RecordInformation("{0}: {1} / {2}", result.ResultCode, result.CountSuccessful, result.CountTotal);
                return result.CheckContinueWorkAllowed();
            }
        }
    }
}
