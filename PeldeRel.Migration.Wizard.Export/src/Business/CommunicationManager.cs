/*
 * Hands the wizard one proxy per migration service contract, choosing on every read between an
 * in-process plug-in proxy and a proxy to the Windows service. The Windows service is reached
 * either on this machine or through a broker on a named server. Every proxy is created lazily from
 * the work item's remote services and then cached in its field, so its route is fixed at first
 * access. SetUseWindowsService must therefore run before any remote proxy is first read. The
 * server name it stores also decides which host key OpenStreamingPipe uses for the error report
 * stream.
 */
namespace PeldeRel.Migration.Wizard.Export.Business
{
    using PeldeRel.Migration.ServiceContracts;
    using PeldeRel.Migration.Wizard.Export.Interface.Business;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.RemoteServices;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.RemoteServiceModel.Streaming;

    [Service(typeof(ICommunicationManager))]
    public class CommunicationManager : ICommunicationManager
    {
        private readonly WorkItem _workItem;
        /// <summary>
        /// Remote fields are filled only through GetRemoteService, so they reflect whatever
        /// _serverName held at first access; changing the server name later does not replace a
        /// proxy already cached.
        /// </summary>
        private IMigrationControlService _localMigrationControlService;
        private IMigrationControlService _remoteMigrationControlService;
        private IRequirementsService _localRequirementsService;
        /// <summary>
        /// Typed as the Windows-service contract; RemoteRequirementsService returns it as
        /// IRequirementsService, which compiles because that contract derives from
        /// IRequirementsService.
        /// </summary>
        private IRequirementsWindowsService _remoteRequirementsService;
        private IConfirmationService _localConfirmationService;
        private IConfirmationService _remoteConfirmationService;
        private IPostMigrationService _localPostMigrationService;
        private IPostMigrationService _remotePostMigrationService;
        private IActivationService _localActivationService;
        private IActivationService _remoteActivationService;
        private IMigrationConfigurationService _localMigrationConfigurationService;
        private IMigrationConfigurationService _remoteMigrationConfigurationService;
        private IResetMigrationService _localResetMigrationService;
        private IResetMigrationService _remoteResetMigrationService;
        /// <summary>
        /// Raw switch set by SetUseWindowsService; readers go through UseWindowsService, which also
        /// requires IsFeatureWindowsServiceActive.
        /// </summary>
        private bool _useWindowsService;
        private IStreamingClient _streamingClient;
        /// <summary>
        /// Null until SetUseWindowsService runs; null, empty or whitespace all mean the Windows
        /// service on this machine, and any other value names the broker's server.
        /// </summary>
        private string _serverName;

        [InjectionConstructor]
        public CommunicationManager([ServiceDependency] WorkItem workItem)
        {
            this._workItem = workItem;
        }

        private IMigrationControlService LocalMigrationControlService
        {
            get
            {
                // Fetch-and-cache: the first read stores the proxy and later reads return the same
                // instance. All Local* getters follow this pattern against the work item's remote
                // services.
                return _localMigrationControlService ?? (_localMigrationControlService = this._workItem.RemoteServices.Get<IMigrationControlService>(true));
            }
        }

        private IMigrationControlService RemoteMigrationControlService
        {
            get
            {
                // Depending on _serverName, this is the local Windows-service proxy or the broker
                // proxy returned as the same contract; see GetRemoteService.
                return _remoteMigrationControlService ??
                       (_remoteMigrationControlService = GetRemoteService<IMigrationControlWindowsService, IMigrationControlBrokerService>());
            }
        }

        private IRequirementsService LocalRequirementsService
        {
            get
            {
                return _localRequirementsService ?? (_localRequirementsService = this._workItem.RemoteServices.Get<IRequirementsService>(true));
            }
        }

        private IRequirementsService RemoteRequirementsService
        {
            get
            {
                return _remoteRequirementsService ??
                       (_remoteRequirementsService = GetRemoteService<IRequirementsWindowsService, IRequirementsBrokerService>());
            }
        }

        private IConfirmationService LocalConfirmationService
        {
            get
            {
                return _localConfirmationService ?? (_localConfirmationService = this._workItem.RemoteServices.Get<IConfirmationService>(true));
            }
        }

        private IConfirmationService RemoteConfirmationService
        {
            get
            {
                return _remoteConfirmationService ??
                       (_remoteConfirmationService = GetRemoteService<IConfirmationWindowsService, IConfirmationBrokerService>());
            }
        }

        private IPostMigrationService LocalPostMigrationService
        {
            get
            {
                return _localPostMigrationService ?? (_localPostMigrationService = this._workItem.RemoteServices.Get<IPostMigrationService>(true));
            }
        }

        private IPostMigrationService RemotePostMigrationService
        {
            get
            {
                return _remotePostMigrationService ??
                       (_remotePostMigrationService = GetRemoteService<IPostMigrationWindowsService, IPostMigrationBrokerService>());
            }
        }

        private IActivationService LocalActivationService
        {
            get
            {
                return _localActivationService ?? (_localActivationService = _workItem.RemoteServices.Get<IActivationService>(true));
            }
        }

        private IActivationService RemoteActivationService
        {
            get
            {
                return _remoteActivationService ??
                       (_remoteActivationService = GetRemoteService<IActivationWindowsService, IActivationBrokerService>());
            }
        }

        private IMigrationConfigurationService LocalMigrationConfigurationService
        {
            get
            {
                return _localMigrationConfigurationService ??
                       (_localMigrationConfigurationService = this._workItem.RemoteServices.Get<IMigrationConfigurationService>(true));
            }
        }

        private IMigrationConfigurationService RemoteMigrationConfigurationService
        {
            get
            {
                return _remoteMigrationConfigurationService ??
                       (_remoteMigrationConfigurationService = GetRemoteService<IMigrationConfigurationWindowsService, IMigrationConfigurationBrokerService>());
            }
        }

        private IResetMigrationService LocalResetMigrationService
        {
            get
            {
                return _localResetMigrationService ?? (_localResetMigrationService = _workItem.RemoteServices.Get<IResetMigrationService>(true));
            }
        }

        private IResetMigrationService RemoteResetMigrationService
        {
            get
            {
                return _remoteResetMigrationService ??
                       (_remoteResetMigrationService = GetRemoteService<IResetMigrationWindowsService, IResetMigrationBrokerService>());
            }
        }

        private IStreamingClient StreamingClient
        {
            get
            {
                // Taken from the work item's ordinary Services, not RemoteServices, and cached
                // like the proxies.
                return _streamingClient ?? (_streamingClient = _workItem.Services.Get<IStreamingClient>(true));
            }
        }
        /// <summary>
        /// Feature gate set by the caller; while false, UseWindowsService reads false even after
        /// SetUseWindowsService, so every public property returns a local proxy.
        /// </summary>
        public bool IsFeatureWindowsServiceActive
        {
            get;
            set;
        }

        public bool UseWindowsService
        {
            get
            {
                // Both conditions must hold; for example, field true but feature false yields
                // false and routes every call to the Local* proxies.
                return this._useWindowsService && IsFeatureWindowsServiceActive;
            }
            private set
            {
                // Compares the raw field, so the shutdown below runs only when the field first
                // changes to true; repeated SetUseWindowsService calls do nothing here.
                if (this._useWindowsService != value)
                {
                    this._useWindowsService = value;
                    if (this._useWindowsService)
                    {
                        // Switching to the Windows service stops the in-process configuration
                        // service through the local proxy, without consulting the feature flag.
                        LocalMigrationConfigurationService.ShutdownService();
                    }
                }
            }
        }

        public IMigrationControlService MigrationControlService
        {
            get {
                // Each public service property repeats this choice on every read, so changing the
                // feature flag switches routes at once while both cached proxies stay cached.
                return !UseWindowsService ? this.LocalMigrationControlService : RemoteMigrationControlService;
            }
        }

        public IRequirementsService RequirementsService
        {
            get {
                return !UseWindowsService ? this.LocalRequirementsService : RemoteRequirementsService;
            }
        }

        public IConfirmationService ConfirmationService
        {
            get {
                return !UseWindowsService ? this.LocalConfirmationService : RemoteConfirmationService;
            }
        }

        public IPostMigrationService PostMigrationService
        {
            get {
                return !UseWindowsService ? this.LocalPostMigrationService : RemotePostMigrationService;
            }
        }

        public IActivationService ActivationService
        {
            get {
                return !UseWindowsService ? this.LocalActivationService : RemoteActivationService;
            }
        }

        public IMigrationConfigurationService MigrationConfigurationService
        {
            get {
                return !UseWindowsService ? this.LocalMigrationConfigurationService : RemoteMigrationConfigurationService;
            }
        }
        public IResetMigrationService ResetMigrationService
        {
            get {
                return !UseWindowsService ? this.LocalResetMigrationService : RemoteResetMigrationService;
            }
        }

        public void SetUseWindowsService()
        {
            // An empty server name selects the Windows service on this machine rather than a
            // broker.
            SetUseWindowsService(string.Empty);
        }

        public void SetUseWindowsService(string serverName)
        {
            // Set before the server name is stored; the setter only touches the local
            // configuration service, so no remote proxy gets built in between.
            UseWindowsService = true;
            this._serverName = serverName;
        }
        public PipeStream OpenStreamingPipe(bool readOnlyMode)
        {
            // A fresh GUID makes the pipe name unique per download, so two reports opened in one
            // session cannot collide.
            string pipeName = "MigrationErrorReportPipe" + Guid.NewGuid();

            // readOnlyMode picks the FromDb start call; both calls go through
            // MigrationControlService and so follow the same local or remote route as everything
            // else.
            if (readOnlyMode)
            {
                MigrationControlService.StartDownloadMigrationErrorReportFromDb(pipeName);
            }
            else
            {
                MigrationControlService.StartDownloadMigrationErrorReport(pipeName);
            }

            // The endpoint uses the same host key and server name as the service route, so the
            // client connects to the process that was just told to serve this pipe.
            StreamingEndpointConfiguration streamingEndpointConfiguration = 
                new StreamingEndpointConfiguration(GetHostApplicationKey(), _serverName);
            // Opened after the start call, so the service already knows the pipe name; 10 * 1000,
            // that is 10000, is the timeout handed to OpenPipe.
            return StreamingClient.OpenPipe(streamingEndpointConfiguration, pipeName, 10 * 1000);
        }
        /// <summary>
        /// Mirrors GetRemoteService's routing: plug-in key when the Windows service is not in use,
        /// service key for a blank server name, broker key for a named server.
        /// </summary>
        private string GetHostApplicationKey()
        {
            if (UseWindowsService)
            {
                return string.IsNullOrWhiteSpace(_serverName) ? 
                    "PeldeRel.Migration.MigrationService" : "PeldeRel.Migration.MigrationBrokerService";
            }
 
            return "PeldeRel.Migration.PlugIn";
        }
        /// <summary>
        /// TServer must derive from TLocalhost so the broker proxy can stand in for the
        /// Windows-service contract; for example, with a server name set,
        /// IMigrationControlBrokerService is fetched and returned as
        /// IMigrationControlWindowsService.
        /// </summary>
        private TLocalhost GetRemoteService<TLocalhost, TServer>() where TServer : TLocalhost
        {
            if (string.IsNullOrWhiteSpace(_serverName))
            {
                return _workItem.RemoteServices.Get<TLocalhost>(true);
            }

            // The broker endpoint comes from a template, and GetTemplateParams fills its
            // server-name parameter with _serverName.
            return (TLocalhost)_workItem.RemoteServices.Get<TServer>(_serverName, "PeldeRel.Migration.MigrationBrokerService.TemplateEndpoint", GetTemplateParams(), true);
        }

        private Dictionary<string, string> GetTemplateParams()
        {
            // Built anew on each call and holding the single server-name template parameter.
            return new Dictionary<string, string> { { "PeldeRel.Migration.MigrationBrokerService.ServerName", this._serverName } };
        }
    }
}
