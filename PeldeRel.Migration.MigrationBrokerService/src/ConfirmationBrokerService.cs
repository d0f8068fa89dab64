/*
 * Forwards confirmation saves and lookups to the remote confirmation Windows service in two
 * variants, shared and user-specific. Each variant reaches its own remote method. Keys travel as
 * plain strings and are not interpreted here. The proxy is fetched from the work item's remote
 * services on first use and reused for all later calls.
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
    /// Defines a broker service to send the remote control for confirmation service.
    /// </summary>
    [RemoteService(typeof(IConfirmationBrokerService))]
    public class ConfirmationBrokerService : IConfirmationBrokerService
    {
        #region Fields

        /// <summary>
        /// Injected container kept for the deferred lookup.
        /// </summary>
        private readonly WorkItem _workItem;

        private IConfirmationWindowsService _confirmationWindowsService;

        private IConfirmationWindowsService ConfirmationWindowsService
        {
            get
            {
                // Cached lazily; nothing is resolved during construction.
                if (_confirmationWindowsService == null)
                {
                    _confirmationWindowsService = _workItem.RemoteServices
                        .Get<IConfirmationWindowsService>(true);
                }
                return _confirmationWindowsService;
            }
        }
        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes the <see cref="ConfirmationBrokerService"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        [InjectionConstructor]
        public ConfirmationBrokerService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion Initialization

        #region IConfirmationService Members

        /// <summary>
        /// Saves the confirmation.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="isChecked">if set to <c>true</c> the flag is checked.</param>
        public void SaveConfirmation(string key, bool isChecked)
        {
            // The key and flag are forwarded as given; the broker does not check the key.
            ConfirmationWindowsService.SaveConfirmation(key, isChecked);
        }

        /// <summary>
        /// Get the confirmation.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public RemoteExtendedConfirmation GetConfirmation(string key)
        {
            // Returns the remote RemoteExtendedConfirmation unchanged; how a key with no saved
            // value is answered is up to the remote side.
            return ConfirmationWindowsService.GetConfirmation(key);
        }

        /// <summary>
        /// Saves the confirmation.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="isChecked">if set to <c>true</c> the flag is checked.</param>
        public void SaveConfirmationUserSpecific(string key, bool isChecked)
        {
            // No user is passed, so which user the value belongs to is settled on the remote side.
            ConfirmationWindowsService.SaveConfirmationUserSpecific(key, isChecked);
        }

        /// <summary>
        /// Get the confirmation.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public RemoteExtendedConfirmation GetConfirmationUserSpecific(string key)
        {
            // This is the read counterpart of SaveConfirmationUserSpecific; a value saved through
            // one variant is read through that variant's own remote method.
            return ConfirmationWindowsService.GetConfirmationUserSpecific(key);
        }
        #endregion IConfirmationService Members
    }
}
