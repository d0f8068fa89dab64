/*
 * Hands out the migration service objects the wizard talks to, choosing for each contract between
 * an in-process service from the work item and a service-process proxy. Each public service
 * property checks UseWindowsService on every read and returns one of two lazily created, cached
 * instances. A service-process proxy goes to the local machine when no server name is set, and to
 * a broker endpoint on the named server otherwise. SetUseWindowsService must be called before the
 * first read of a service property, because proxies are cached with the server name in force when
 * they were built. OpenStreamingPipe applies the same choice when fetching migration error
 * reports.
 */
using System;
using System.Collections.Generic;
using PeldeRel.FeatureToggle;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Wizard.Interface.Business;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServiceModel.Streaming;
using Torderel.Framework.RemoteServiceModel.WCF;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Business
{
    /// <summary>
    /// Provides the capability to fetch local and remote services of the migration service.
    /// </summary>
    [Service(typeof(ICommunicationManager))]
    public class CommunicationManager : ICommunicationManager
    {
        #region Private properties

        /// <summary>
        /// Parent work item; it is the source of both the in-process services and the remote
        /// proxies.
        /// </summary>
        private readonly WorkItem _workItem;
        private IMigrationControlService LocalMigrationControlService
        {
            // Resolved from the work item's RemoteServices on first read and cached; later reads
            // never resolve it again.
            get { return _localMigrationControlService ?? (_localMigrationControlService = _workItem.RemoteServices.Get<IMigrationControlService>(true)); }
        }
        private IMigrationControlService _localMigrationControlService;

        private IMigrationControlService RemoteMigrationControlService
        {
            // Built on first read through GetRemoteService, so _serverName must already be set at
            // that moment; a later SetUseWindowsService with another server keeps returning this
            // cached proxy.
            get { return _remoteMigrationControlService ?? (_remoteMigrationControlService = GetRemoteService<IMigrationControlWindowsService, IMigrationControlBrokerService>()); }
        }
        private IMigrationControlService _remoteMigrationControlService;

        private IRequirementsService LocalRequirementsService
        {
            get { return _localRequirementsService ?? (_localRequirementsService = _workItem.RemoteServices.Get<IRequirementsService>(true)); }
        }
        private IRequirementsService _localRequirementsService;
        private IRequirementsService RemoteRequirementsService
        {
            get { return _remoteRequirementsService ?? (_remoteRequirementsService = GetRemoteService<IRequirementsWindowsService, IRequirementsBrokerService>()); }
        }
        /// <summary>
        /// The field is typed with the Windows-service contract because GetRemoteService returns
        /// that type; the broker proxy is cast to it, which the TServer : TLocalhost constraint
        /// guarantees.
        /// </summary>
        private IRequirementsWindowsService _remoteRequirementsService;

        private IConfirmationService LocalConfirmationService
        {
            get { return _localConfirmationService ?? (_localConfirmationService = _workItem.RemoteServices.Get<IConfirmationService>(true)); }
        }
        private IConfirmationService _localConfirmationService;

        private IConfirmationService RemoteConfirmationService
        {
            get { return _remoteConfirmationService ?? (_remoteConfirmationService = GetRemoteService<IConfirmationWindowsService, IConfirmationBrokerService>()); }
        }
        private IConfirmationService _remoteConfirmationService;

        private IPostMigrationService LocalPostMigrationService
        {
            get { return _localPostMigrationService ?? (_localPostMigrationService = _workItem.RemoteServices.Get<IPostMigrationService>(true)); }
        }
        private IPostMigrationService _localPostMigrationService;

        private IPostMigrationService RemotePostMigrationService
        {
            get { return _remotePostMigrationService ?? (_remotePostMigrationService = GetRemoteService<IPostMigrationWindowsService, IPostMigrationBrokerService>()); }
        }
        private IPostMigrationService _remotePostMigrationService;

        private IActivationService LocalActivationService
        {
            get { return _localActivationService ?? (_localActivationService = _workItem.RemoteServices.Get<IActivationService>(true)); }
        }
        private IActivationService _localActivationService;

        private IActivationService RemoteActivationService
        {
            get { return _remoteActivationService ?? (_remoteActivationService = GetRemoteService<IActivationWindowsService, IActivationBrokerService>()); }
        }
        private IActivationService _remoteActivationService;

        private IMigrationConfigurationService LocalMigrationConfigurationService
        {
            get { return _localMigrationConfigurationService ?? (_localMigrationConfigurationService = _workItem.RemoteServices.Get<IMigrationConfigurationService>(true)); }
        }
        private IMigrationConfigurationService _localMigrationConfigurationService;

        private IMigrationConfigurationService RemoteMigrationConfigurationService
        {
            get { return _remoteMigrationConfigurationService ?? (_remoteMigrationConfigurationService = GetRemoteService<IMigrationConfigurationWindowsService, IMigrationConfigurationBrokerService>()); }
        }
        private IMigrationConfigurationService _remoteMigrationConfigurationService;

        /// <summary>
        /// Raw flag set by SetUseWindowsService; only the public getter combines it with the
        /// feature switch.
        /// </summary>
        private bool _useWindowsService;

        private IStreamingClient StreamingClient
        {
            get { return _streamingClient ?? (_streamingClient = _workItem.Services.Get<IStreamingClient>(true)); }
        }
        private IStreamingClient _streamingClient;

        /// <summary>
        /// Empty or whitespace means the local machine; otherwise it holds the host, or host:port,
        /// of the broker.
        /// </summary>
        private string _serverName;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets a value indicating whether the migration service should be used or not.
        /// </summary>
        public bool IsFeatureWindowsServiceActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the migration service should be used or not.
        /// </summary>
        public bool UseWindowsService
        {
            get
            {
                // Both values must be true: even after SetUseWindowsService, turning
                // IsFeatureWindowsServiceActive off sends every service property back to the
                // in-process services.
                return _useWindowsService && IsFeatureWindowsServiceActive;
            }
            // The setter is private and is called only from SetUseWindowsService, always with
            // true, so the raw flag never returns to false.
            private set
            {
                // Acts only on a change, so repeated SetUseWindowsService calls shut the
                // in-process service down just once; this check uses the raw field, not the
                // feature switch.
                if (_useWindowsService != value)
                {
                    _useWindowsService = value;
                    if (_useWindowsService)
                    {
                        // Migration.Plugin must be disabled, because we using Migration.Service
                        LocalMigrationConfigurationService.ShutdownService();
                    }
                }
            }
        }

        /// <summary>
        /// Gets an instance of the MigrationControlService.
        /// </summary>
        public IMigrationControlService MigrationControlService
        {
            // Evaluated on every read, so a caller can receive the in-process instance before the
            // switch and the proxy after it.
            get { return UseWindowsService ? RemoteMigrationControlService : LocalMigrationControlService; }
        }

        /// <summary>
        /// Gets an instance of the RequirementsService.
        /// </summary>
        public IRequirementsService RequirementsService
        {
            get { return UseWindowsService ? RemoteRequirementsService : LocalRequirementsService; }
        }

        /// <summary>
        /// Gets an instance of the ConfirmationService.
        /// </summary>
        public IConfirmationService ConfirmationService
        {
            get { return UseWindowsService ? RemoteConfirmationService : LocalConfirmationService; }
        }

        /// <summary>
        /// Gets an instance of the PostMigrationService.
        /// </summary>
        public IPostMigrationService PostMigrationService
        {
            get { return UseWindowsService ? RemotePostMigrationService : LocalPostMigrationService; }
        }

        /// <summary>
        /// Gets an instance of the ActivationService.
        /// </summary>
        public IActivationService ActivationService
        {
            get { return UseWindowsService ? RemoteActivationService : LocalActivationService; }
        }

        /// <summary>
        /// Gets an instance of the MigrationConfigurationService.
        /// </summary>
        public IMigrationConfigurationService MigrationConfigurationService
        {
            get { return UseWindowsService ? RemoteMigrationConfigurationService : LocalMigrationConfigurationService; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Injecting constructor.
        /// </summary>
        /// <param name="workItem">The parent work item.</param>
        [InjectionConstructor]
        public CommunicationManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Instructs the service core to get a remote service object instead of a local one.
        /// </summary>
        public void SetUseWindowsService()
        {
            // With an empty server name, the service-process proxies connect to the local machine
            // instead of a broker.
            SetUseWindowsService(string.Empty);
        }

        /// <summary>
        /// Instructs the service core to get a remote service object instead of a local one based on the given server parameter.
        /// </summary>
        /// <param name="serverName">Servername on which the MigrationService is running (empty for local execution)</param>
        /// <remarks>Servername can be "Hostname" or "Hostname:Port" but use of Broker service requires a port in any case, Port 0 selects default port!</remarks>
        public void SetUseWindowsService(string serverName)
        {
            // The flag is set first; the setter's shutdown goes to the in-process configuration
            // service and does not depend on the server name.
            UseWindowsService = true;
            _serverName = serverName;
        }

        /// <summary>
        /// Open a pipe for streaming - depending on the enlistment state
        /// `readOnlyMode = true` downloads a stored Migration error report
        /// `readOnlyMode = false` downloads stored errors from the MigrationService
        /// </summary>
        /// <param name="readOnlyMode">Actual enlistment state</param>
        /// <returns>The opened pipe.</returns>
        public PipeStream OpenStreamingPipe(bool readOnlyMode)
        {
            // A new Guid on each call gives every download its own pipe name, so repeated
            // downloads never share a pipe.
            string name = "MigrationErrorReportPipe" + Guid.NewGuid();

            if (readOnlyMode)
            {
                MigrationControlService.StartDownloadMigrationErrorReportFromDb(name);
            }
            else
            {
                MigrationControlService.StartDownloadMigrationErrorReport(name);
            }

            // The service is told to start writing to the named pipe before the client side opens
            // it under the same name; the endpoint is chosen from the host key and server name.
            string hostAppKey = GetHostApplicationKey();
            var configuration = new StreamingEndpointConfiguration(hostAppKey, _serverName);
            return StreamingClient.OpenPipe(configuration, name, 10000);
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Returns the host the streaming endpoint belongs to: the broker when a server is named,
        /// the local service process when none is, and the in-process plug-in when
        /// UseWindowsService is false, including when the feature switch is off.
        /// </summary>
        private string GetHostApplicationKey()
        {
            if (UseWindowsService)
            {
                if (!String.IsNullOrWhiteSpace(_serverName))
                {
                    return "PeldeRel.Migration.MigrationBrokerService";
                }

                return "PeldeRel.Migration.MigrationService";
            }
            return "PeldeRel.Migration.PlugIn";
        }

        private TLocalhost GetRemoteService<TLocalhost, TServer>()
            where TServer : TLocalhost
        {
            // Whitespace-only names count as empty. For a named server, the broker contract is
            // requested through a template endpoint whose server-name parameter comes from
            // GetTemplateParams, and the result is then cast to the shared contract.
            return String.IsNullOrWhiteSpace(_serverName)
                ? _workItem.RemoteServices.Get<TLocalhost>(true)
                : (TLocalhost)_workItem.RemoteServices.Get<TServer>(
                    _serverName,
                    "PeldeRel.Migration.MigrationBrokerService.TemplateEndpoint",
                    GetTemplateParams(),
                    true);
        }

        private Dictionary<string, string> GetTemplateParams()
        {
            // Builds a new dictionary on each call holding the single template parameter: the
            // server name as set, including any port part.
            return new Dictionary<string, string>
            {
                {"PeldeRel.Migration.MigrationBrokerService.ServerName", _serverName}
            };
        }

        #endregion
    }
}
