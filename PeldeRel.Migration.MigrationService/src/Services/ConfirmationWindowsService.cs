/*
 * Remote facade for saving and reading confirmations, both global and user-specific. It forwards
 * every call through the execution work item, so each one runs on the single worker under the
 * caller's migration user. Each method blocks until the worker has finished and passes arguments
 * and results through unchanged.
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
    [RemoteService(typeof(IConfirmationWindowsService))]
    public class ConfirmationWindowsService : IConfirmationWindowsService, IConfirmationService
    {
        private readonly IConfirmationService _confirmationService;
        private readonly IExecutionWorkItem _executionWorkItem;

        [InjectionConstructor]
        public ConfirmationWindowsService([ServiceDependency] WorkItem workItem)
        {
            Guard.ArgumentNotNull(workItem, "workItem");

            // Resolved once in the constructor; a null workItem is rejected by Guard before any
            // lookup.
            _confirmationService = workItem.Services.Get<IConfirmationService>(true);
            _executionWorkItem = workItem.Services.Get<IExecutionWorkItem>(true);
        }

        /// <summary>
        /// Saves the confirmation with the specified confirmation key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        public void SaveConfirmation(string key, bool isChecked)
        {
            // key and isChecked are captured and passed to the inner save on the worker through
            // the two-parameter Action overload.
            _executionWorkItem.Execute(_confirmationService.SaveConfirmation, key, isChecked);
        }

        /// <summary>
        /// Gets the confirmation with the specified confirmation key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public RemoteExtendedConfirmation GetConfirmation(string key)
        {
            // A single argument with a return value selects the Func<T1, TResult> overload, and
            // the confirmation read on the worker is returned to the remote caller.
            return _executionWorkItem.Execute(_confirmationService.GetConfirmation, key);
        }

        /// <summary>
        /// Saves the confirmation with the specified confirmation key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        public void SaveConfirmationUserSpecific(string key, bool isChecked)
        {
            // The user-specific variant runs after the worker has switched to the migration user
            // that was captured when this entry was created.
            _executionWorkItem.Execute(_confirmationService.SaveConfirmationUserSpecific, key, isChecked);
        }

        /// <summary>
        /// Gets the confirmation with the specified confirmation key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public RemoteExtendedConfirmation GetConfirmationUserSpecific(string key)
        {
            return _executionWorkItem.Execute(_confirmationService.GetConfirmationUserSpecific, key);
        }
    }
}
