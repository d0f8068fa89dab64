/*
 * Exposes the post-migration report as a remote service. The constructor takes the report service
 * and the executor from the work item's services. The report request is handed to the executor
 * instead of being made directly, so it goes through the same executor as every other request.
 */
using PeldeRel.Migration.MigrationService.Interfaces.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrationService.Services
{
    [RemoteService(typeof(IPostMigrationWindowsService))]
    public class PostMigrationWindowsService : IPostMigrationWindowsService
    {
        private readonly IExecutionWorkItem _executionWorkItem;
        private readonly IPostMigrationService _postMigrationService;

        #region Construction and Destruction

        [InjectionConstructor]
        public PostMigrationWindowsService([ServiceDependency] WorkItem workItem)
        {
            Guard.ArgumentNotNull(workItem, nameof(workItem));

            _postMigrationService = workItem.Services.Get<IPostMigrationService>(true);
            _executionWorkItem = workItem.Services.Get<IExecutionWorkItem>(true);
        }

        #endregion
        #region IPostMigrationWindowsService

        /// <summary>
        /// The method group converts to a Func, so the result-returning Execute overload is chosen
        /// and returns the report.
        /// </summary>
        public RemotePostMigrationReport GetPostMigrationReport() 
            => _executionWorkItem.Execute(_postMigrationService.GetPostMigrationReport);

        #endregion
    }
}
