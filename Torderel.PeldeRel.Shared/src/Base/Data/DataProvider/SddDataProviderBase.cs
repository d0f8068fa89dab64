/*
 * Base of the providers that read master data through the Sdd data service: it keeps the work item
 * the provider was built with and gives the request helper and request handler from its services
 * (each looked up once), the data environment every request names, the contract identifier each
 * provider states, and the shared layer's data mapping service that turns contract objects into
 * DTOs.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider
{
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.Sdd.Data.ClientInterfaces;

    public abstract class SddDataProviderBase
    {
        private IRequestHelper requestHelper;
        private IRequestHandler requestHandler;
        private IDmsDataMappingService dataMappingService;

        protected SddDataProviderBase(WorkItem workItem)
        {
            this.WorkItem = workItem;
        }

        protected WorkItem WorkItem { get; }

        protected abstract string ContractIdentifier { get; }

        protected virtual string DataEnvironmentIdentifier
        {
            get { return "Torderel.DataEnvironment.Default"; }
        }

        protected IRequestHelper RequestHelper
        {
            get { return this.requestHelper ?? (this.requestHelper = this.WorkItem.Services.Get<IRequestHelper>(true)); }
        }

        protected IRequestHandler RequestHandler
        {
            get { return this.requestHandler ?? (this.requestHandler = this.WorkItem.Services.Get<IRequestHandler>(true)); }
        }

        protected IDmsDataMappingService DataMappingService
        {
            get { return this.dataMappingService ?? (this.dataMappingService = DmsServiceProvider.GetService<IDmsDataMappingService>()); }
        }
    }
}
