/*
 * Forwards activation calls to the remote activation Windows service. These cover report
 * retrieval, starting activation with or without delta migration, setting the activate-requested
 * state per machine, listing active classic users, and restoring log files and settings. Every
 * method is a single call on a proxy that is resolved lazily from the work item's remote services
 * and cached afterwards. The broker holds no state beyond that proxy and adds no checks between
 * calls.
 */
using System.Linq;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.WorkItemModel.Constants;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ServiceModel;
namespace PeldeRel.Migration.MigrationBrokerService.Services
{
    /// <summary>
    /// Defines a broker service to send the remote control for migration activation service.
    /// </summary>
    [RemoteService(typeof(IActivationBrokerService))]
    public class ActivationBrokerService : IActivationBrokerService
    {
        #region Fields

        /// <summary>
        /// Injected container, used only for the deferred proxy lookup.
        /// </summary>
        private readonly WorkItem _workItem;

        private IActivationWindowsService _activationWindowsService;

        private IActivationWindowsService ActivationWindowsService
        {
            get
            {
                // The first access resolves the proxy, and later accesses return the cached
                // instance.
                if (_activationWindowsService == null)
                {
                    _activationWindowsService = _workItem.RemoteServices
                        .Get<IActivationWindowsService>(true);
                }
                return _activationWindowsService;
            }
        }
        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes the <see cref="ActivationBrokerService"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        [InjectionConstructor]
        public ActivationBrokerService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion Initialization

        #region IActivationService Members

        /// <summary>
        /// Gets the dms4 activation report.
        /// </summary>
        /// <returns>remote activation report object</returns>
        public RemoteActivationReport GetActivationReport()
        {
            return ActivationWindowsService.GetActivationReport();
        }

        /// <summary>
        /// Gets the dms4 activation report from database.
        /// </summary>
        /// <returns>remote activation report object</returns>
        public RemoteActivationReport GetActivationReportFromDb()
        {
            // Returns the same report type as GetActivationReport; only the remote method differs.
            return ActivationWindowsService.GetActivationReportFromDb();
        }

        /// <summary>
        /// Starts the dms4 activation
        /// </summary>
        public void StartPeldeRelActivation()
        {
            ActivationWindowsService.StartPeldeRelActivation();
        }

        /// <summary>
        /// Starts the dms4 activation including all documents that have pending changes
        /// </summary>
        public void StartPeldeRelActivationWithDeltaMigration()
        {
            // This is a separate remote entry point from StartPeldeRelActivation; the broker
            // neither combines nor orders the two.
            ActivationWindowsService.StartPeldeRelActivationWithDeltaMigration();
        }

        /// <summary>
        /// Changes the state of all migration configuration objects activate required according to
        /// value of parameter activateRequested.
        /// </summary>
        /// <param name="machineName">Name of the machine for objects will be updated</param>
        /// <param name="activateRequested">true - activate required for all migration configuration object, false - activate not required for all migration configuration object</param>
        public void ChangeActivateRequested(string machineName, bool activateRequested)
        {
            // Both arguments are passed through; the broker neither checks the machine name nor
            // applies the flag locally.
            ActivationWindowsService.ChangeActivateRequested(machineName, activateRequested);
        }

        /// <summary>
        /// Gets the active dms classic users.
        /// </summary>
        /// <returns>
        /// remote dms classic user collection
        /// </returns>
        public RemoteDmsClassicUserCollection GetActiveDmsClassicUsers()
        {
            return ActivationWindowsService.GetActiveDmsClassicUsers();
        }

        /// <summary>
        /// Takes no arguments and returns nothing; what gets restored is decided remotely.
        /// </summary>
        public void RestoreLogFiles()
        {
            ActivationWindowsService.RestoreLogFiles();
        }

        /// <summary>
        /// Like RestoreLogFiles, this is a plain void pass-through with no local effect.
        /// </summary>
        public void RestoreMigrationSettings()
        {
            ActivationWindowsService.RestoreMigrationSettings();
        }
        #endregion IActivationService Members
    }
}
