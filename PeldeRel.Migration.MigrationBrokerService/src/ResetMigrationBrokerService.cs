/*
 * Forwards a migration reset request to the remote reset migration Windows service. The proxy is
 * resolved from the work item on first use and cached for later calls.
 */
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.WorkItemModel.Constants;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.ServiceModel;
namespace PeldeRel.Migration.MigrationBrokerService.Services
{
    /// <summary>
    /// Defines a broker service to send the remote control for reset migration service.
    /// </summary>
    [RemoteService(typeof(IResetMigrationBrokerService))]
    public class ResetMigrationBrokerService : IResetMigrationBrokerService
    {
        #region Fields

        /// <summary>
        /// Injected work item whose RemoteServices collection supplies the proxy.
        /// </summary>
        private readonly WorkItem _workItem;

        private IResetMigrationWindowsService _resetMigrationWindowsService;

        private IResetMigrationWindowsService ResetMigrationWindowsService
        {
            get
            {
                // The field stays null until the first reset request resolves it, and the proxy is
                // reused afterwards.
                if (_resetMigrationWindowsService == null)
                {
                    _resetMigrationWindowsService = _workItem.RemoteServices
                        .Get<IResetMigrationWindowsService>(true);
                }
                return _resetMigrationWindowsService;
            }
        }
        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes the <see cref="ResetMigrationBrokerService"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        [InjectionConstructor]
        public ResetMigrationBrokerService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion Initialization

        #region IResetMigrationService Members

        /// <summary>
        /// Resets the migration data in DMSDB.
        /// </summary>
        public void ResetMigration()
        {
            // Void pass-through: no confirmation comes back, and nothing here catches a remote
            // failure.
            ResetMigrationWindowsService.ResetMigration();
        }
        #endregion IResetMigrationService Members
    }
}
