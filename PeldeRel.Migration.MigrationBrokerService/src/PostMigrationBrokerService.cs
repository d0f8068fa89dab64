/*
 * Forwards the single post-migration report request to the remote post migration Windows service
 * and returns its report object unchanged. The proxy is looked up from the work item's remote
 * services on the first request and reused afterwards.
 */
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.MigrationBrokerService.Services
{
    /// <summary>
    /// Defines a broker service to send the remote control for post migration service.
    /// </summary>
    [RemoteService(typeof(IPostMigrationBrokerService))]
    public class PostMigrationBrokerService : IPostMigrationBrokerService
    {
        #region Fields

        /// <summary>
        /// Injected container whose RemoteServices supply the proxy; it is kept for the deferred
        /// lookup.
        /// </summary>
        private readonly WorkItem _workItem;

        private IPostMigrationWindowsService _postMigrationWindowsService;

        private IPostMigrationWindowsService PostMigrationWindowsService
        {
            get
            {
                // The field is null only until the first lookup; after that the cached proxy is
                // reused.
                if (_postMigrationWindowsService == null)
                {
                    _postMigrationWindowsService = _workItem.RemoteServices
                        .Get<IPostMigrationWindowsService>(true);
                }
                return _postMigrationWindowsService;
            }
        }
        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes the <see cref="PostMigrationBrokerService"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        [InjectionConstructor]
        public PostMigrationBrokerService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion Initialization

        #region IPostMigrationService Members

        /// <summary>
        /// Gets the post migration report.
        /// </summary>
        /// <returns>remote post migration report object</returns>
        public RemotePostMigrationReport GetPostMigrationReport()
        {
            // There is no mapping or caching of the report, so every call goes to the remote
            // service.
            return PostMigrationWindowsService.GetPostMigrationReport();
        }
        #endregion IPostMigrationService Members
    }
}
