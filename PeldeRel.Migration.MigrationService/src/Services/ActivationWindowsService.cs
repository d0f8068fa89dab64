/*
 * Remote facade for activation requests that forwards each call to the inner activation service
 * through the execution work item. Every request therefore runs one at a time on the worker under
 * the caller's migration user. The class implements both the remote contract and the inner service
 * interface with the same members. Each method blocks until its queued call has finished.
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
    /// <summary>
    /// Singleton Windows service responsible for defering the requests coming over the remoting interface to the MigrationService application.
    /// This defered execution is done so that the whole MigrationService runs synchronously.
    /// </summary>
    [RemoteService(typeof(IActivationWindowsService))]
    public class ActivationWindowsService : IActivationWindowsService, IActivationService
    {
        private readonly IActivationService _activationService;
        private readonly IExecutionWorkItem _executionWorkItem;

        [InjectionConstructor]
        public ActivationWindowsService([ServiceDependency] WorkItem workItem)
        {
            Guard.ArgumentNotNull(workItem, "workItem");

            // Resolved once here and kept for the lifetime of this instance; every method uses
            // these two references.
            _activationService = workItem.Services.Get<IActivationService>(true);
            _executionWorkItem = workItem.Services.Get<IExecutionWorkItem>(true);
        }

        /// <summary>
        /// Gets the activation report.
        /// </summary>
        /// <returns></returns>
        public RemoteActivationReport GetActivationReport()
        {
            // Binding a parameterless method that returns a report selects the Func overload, so
            // the report is produced on the worker and handed back once the entry has ended.
            return _executionWorkItem.Execute(_activationService.GetActivationReport);
        }

        /// <summary>
        /// Gets the activation report from db.
        /// </summary>
        /// <returns></returns>
        public RemoteActivationReport GetActivationReportFromDb()
        {
            return _executionWorkItem.Execute(_activationService.GetActivationReportFromDb);
        }

        /// <summary>
        /// Starts the TORDEREL DMS activation.
        /// </summary>
        public void StartPeldeRelActivation()
        {
            // Void methods without parameters use the Action overload, which returns once the
            // worker has run the call.
            _executionWorkItem.Execute(_activationService.StartPeldeRelActivation);
        }

        /// <summary>
        /// Starts the torderel DMS activation with delta migration.
        /// </summary>
        public void StartPeldeRelActivationWithDeltaMigration()
        {
            _executionWorkItem.Execute(_activationService.StartPeldeRelActivationWithDeltaMigration);
        }


        /// <summary>
        /// Changes the activate requested.
        /// </summary>
        /// <param name="machineName">Name of the machine.</param>
        /// <param name="activateRequested">if set to <c>true</c> [activate requested].</param>
        public void ChangeActivateRequested(string machineName, bool activateRequested)
        {
            // Two arguments select the Action<T1, T2> overload, so machineName and
            // activateRequested are captured in the closure and passed unchanged on the worker.
            _executionWorkItem.Execute(_activationService.ChangeActivateRequested, machineName, activateRequested);
        }

        /// <summary>
        /// Restores all Torderel log files.
        /// </summary>
        public void RestoreLogFiles()
        {
            _executionWorkItem.Execute(_activationService.RestoreLogFiles);
        }

        /// <summary>
        /// Restores all previous migration settings.
        /// </summary>
        public void RestoreMigrationSettings()
        {
            _executionWorkItem.Execute(_activationService.RestoreMigrationSettings);
        }

        public RemoteDmsClassicUserCollection GetActiveDmsClassicUsers()
        {
            // Even read-only queries go through the queue, so they wait behind any call already
            // queued on the execution work item.
            return _executionWorkItem.Execute(_activationService.GetActiveDmsClassicUsers);
        }
    }
}
