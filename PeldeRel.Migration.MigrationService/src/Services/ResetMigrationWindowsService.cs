/*
 * Remote entry point for resetting a migration, which hands the call to the inner reset service
 * through the execution work item. Both collaborators are resolved once in the constructor. The
 * remote caller blocks until the queued reset has run on the worker under the caller's migration
 * user.
 */
using PeldeRel.Migration.MigrationService.Interfaces.Workflow;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrationService.Services
{
    /// <summary>
    /// Singleton Windows service responsible for defering the requests coming over the remoting interface to the MigrationService application.
    /// This defered execution is done so that the whole MigrationService runs synchronously.
    /// </summary>
    [RemoteService(typeof(IResetMigrationWindowsService))]
    public class ResetMigrationWindowsService : IResetMigrationWindowsService, IResetMigrationService
    {
        private readonly IResetMigrationService _resetMigrationService;
        private readonly IExecutionWorkItem _executionWorkItem;

        [InjectionConstructor]
        public ResetMigrationWindowsService([ServiceDependency] WorkItem workItem)
        {
            Guard.ArgumentNotNull(workItem, "workItem");

            _resetMigrationService = workItem.Services.Get<IResetMigrationService>(true);
            _executionWorkItem = workItem.Services.Get<IExecutionWorkItem>(true);
        }

        /// <summary>
        /// Resets the migration.
        /// </summary>
        public void ResetMigration()
        {
            // The method group binds to the parameterless Action overload, so nothing is returned,
            // and this method completes only after the worker has finished the inner call.
            _executionWorkItem.Execute(_resetMigrationService.ResetMigration);
        }
    }
}
