/*
 * Gives the downstream archiving side a numeric answer for single master data transfers of a
 * client, an order or a case file. Each method opens a recorder scope, passes its argument
 * unchanged to the lazily resolved IDdmaMasterDataTransferService, and turns that service's
 * boolean result into 1 or 0. No exceptions are caught here, so any failure of the underlying
 * service reaches the caller once the scope is disposed.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.ExternalServices
{
    using Torderel.Framework.ApplicationModel;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// Service for MasterDataTransfer between ddma and Central DMS.
    /// </summary>
    [Service(typeof(IDownstreamArchivingMasterDataTransferService))]
    [Torderel.PeldeRel.Shared.Interfaces.DmsService(typeof(IDownstreamArchivingMasterDataTransferService))]
    public class DownstreamArchivingMasterDataTransferService : IDownstreamArchivingMasterDataTransferService
    {
        private readonly WorkItem workItem;
        /// <summary>
        /// Stays null until the property below first reads it from the work item.
        /// </summary>
        private IDdmaMasterDataTransferService ddmaMasterDataTransferService;

        /// <summary>
        /// Instance of the <see cref="IDdmaMasterDataTransferService"/> interface 
        /// </summary>
        private IDdmaMasterDataTransferService DdmaMasterDataTransferService
        {
            // Resolved from the work item on first access and cached, so all three methods share
            // one instance.
            get { return this.ddmaMasterDataTransferService ?? (this.ddmaMasterDataTransferService = this.workItem.Services.Get<IDdmaMasterDataTransferService>(true)); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DownstreamArchivingMasterDataTransferService"/> class.
        /// </summary>
        /// <param name="workItem">workItem is injected by micro kernel</param>
        public DownstreamArchivingMasterDataTransferService([ServiceDependency] WorkItem workItem)
        {
            // Only stores the work item; the transfer service is not looked up until the first
            // request.
            this.workItem = workItem;
        }

        /// <summary>
        /// For the DMS service provider (COM hosts such as TorriRio.CStammdaten): the host's root work item, or, where it
        /// has none, one of its own with the DMS business plug-in loaded.
        /// </summary>
        private DownstreamArchivingMasterDataTransferService()
            : this(EnvironmentSupport.WorkItem as WorkItem ?? NewBusinessWorkItem())
        {
        }

        private static WorkItem NewBusinessWorkItem()
        {
            var businessWorkItem = new WorkItem();
            businessWorkItem.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.Shared.Base.Business");
            return businessWorkItem;
        }

        /// <summary>
        /// Performs a masterdatatransfer for specified client number.
        /// </summary>
        /// <param name="clientNumber">The number of the client.</param>
        /// <returns>Returns 1 if the masterdatatransfer was successful otherwise 0.</returns>
        public int GetClient(string clientNumber)
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessOperations, OpCodes.DownstreamArchivingMasterDataTransferServiceModule.GetClient, null, Namespace.TraceCategory, this))
            {
                // True becomes 1 and false becomes 0; the client number is passed on without any
                // check, even when it is null or empty.
                return this.DdmaMasterDataTransferService.GetClient(clientNumber) ? 1 : 0;
            }
        }

        /// <summary>
        /// Performs a masterdatatransfer for specified order year and number.
        /// </summary>
        /// <param name="yearNumber">year and number of the order</param>
        /// <returns>Returns 1 if the masterdatatransfer was successful otherwise 0.</returns>
        public int GetOrder(string yearNumber)
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessOperations, OpCodes.DownstreamArchivingMasterDataTransferServiceModule.GetOrder, null, Namespace.TraceCategory, this))
            {
                // Same mapping for orders, which are keyed by the year-and-number string rather
                // than a GUID.
                return this.DdmaMasterDataTransferService.GetOrder(yearNumber) ? 1 : 0;
            }
        }

        /// <summary>
        /// Performs a masterdatatransfer for specified registerNr.
        /// </summary>
        /// <param name="registerNr">The registerNr of the casefile</param>
        /// <returns>Returns 1 if the masterdatatransfer was successful otherwise 0.</returns>
        public int GetCaseFile(string registerNr)
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessOperations, OpCodes.DownstreamArchivingMasterDataTransferServiceModule.GetCaseFile, null, Namespace.TraceCategory, this))
            {
                // Case files are addressed by register number here, and the result maps to 1 or 0
                // the same way as above.
                return this.DdmaMasterDataTransferService.GetCaseFile(registerNr) ? 1 : 0;
            }
        }
    }
}
