/*
 * Wires the activation workflow into the host process. Connect does work only inside the generic
 * service in session 0. On a machine without the DMS server or DMS role, it sets the service to
 * manual start and stops it. On a server it subscribes to activation messages and starts one check
 * on a background task. Both that task and every later message go through
 * ActivatePeldeRelIfRequested, which stops the service once the live system is the DMS.
 * Collaborators are resolved from the WorkItem on first use and cached in fields.
 */
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.ActivateDmsService.Interface.Business;
using PeldeRel.OpCodes;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Threading.Tasks;

namespace PeldeRel.Migration.ActivateDmsService.Workflow
{
    /// <summary>
    /// Workflow entry point.
    /// </summary>
    public class ActivateDmsServiceEntryPoint : Torderel.Framework.PlugInModel.IPlugIn
    {
        /// <summary>
        /// Injected by the framework; every lazy property below resolves its service from it, so it
        /// must be set before Connect runs.
        /// </summary>
        [ServiceDependency(Required = true)]
        public WorkItem WorkItem { get; set; }

        /// <summary>
        /// Resolved on first read with the required flag set, then cached, so later reads reuse the
        /// same instance.
        /// </summary>
        private IRemoteServiceContextService RemoteServiceContextService
        {
            get
            {
                return this._remoteServiceContextService ??
                       (this._remoteServiceContextService = this.WorkItem.Services.Get<IRemoteServiceContextService>(true));
            }
        }

        private IMessagingObserver MessagingObserver
        {
            get { return this._messagingObserver ?? (this._messagingObserver = this.WorkItem.Services.Get<IMessagingObserver>(true)); }
        }

        private IActivateDmsManager ActivateDmsManager
        {
            get { return this._activateDmsManager ?? (this._activateDmsManager = this.WorkItem.Services.Get<IActivateDmsManager>(true)); }
        }

        private Torderel.ConfigDB.IConfigDBManager _configDbManager;
        private Torderel.ConfigDB.IConfigDBManager ConfigDbManager
        {
            get { return this._configDbManager ?? (this._configDbManager = this.WorkItem.Services.Get<Torderel.ConfigDB.IConfigDBManager>(true)); }
        }

        /// <summary>
        /// Attachs the workflow to userInteraction event.
        /// </summary>
        public void Connect()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsServiceEntryPointModule.Connect))
            {
                // Outside the generic service in session 0, Connect returns without subscribing or
                // starting any work.
                if (!this.RemoteServiceContextService.IsRunningInGenericServiceAndSession0())
                    return;

                if (!IsMachineInRoleServer())
                {
                    // Avoid that this service ever starts again, since it must only run on the server.
                    this.ActivateDmsManager.SetServiceStartTypeToDemand();
                    this.ActivateDmsManager.ShutdownService();
                    return;
                }

                // The handler is attached before subscribing, so a message delivered right after
                // the subscription already finds a handler.
                this.MessagingObserver.ActivateMessageReceived += this.OnActivateMessageReceived;
                this.MessagingObserver.SubscribeToMessages();

                // Runs the first check on a pool thread so Connect does not wait on the database
                // or switch; a message can start the same check on another thread meanwhile.
                Task.Factory.StartNew(this.ActivatePeldeRelIfRequested);
            }
        }

        /// <summary>
        /// Unregister event handler
        /// </summary>
        public void Disconnect()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsServiceEntryPointModule.Disconnect))
            {
                // Unsubscribing first stops further deliveries before the handler is detached.
                this.MessagingObserver.UnsubscribeFromMessages();
                this.MessagingObserver.ActivateMessageReceived -= this.OnActivateMessageReceived;
            }
        }

        public void ActivatePeldeRelIfRequested()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsServiceEntryPointModule.ActivatePeldeRelIfRequested))
            {
                // Activation and the database update come first, then the live active system is
                // read. Success message, manual start and stop therefore follow only when the
                // switch took effect. Otherwise the service keeps running and waits for another
                // message.
                this.ActivateDmsManager.ActivatePeldeRelIfRequested();
                if (this.ActivateDmsManager.IsPeldeRelActivated())
                {
                    this.ActivateDmsManager.SendActivatedMessage();
                    this.ActivateDmsManager.SetServiceStartTypeToDemand();
                    this.ActivateDmsManager.ShutdownService();
                }
            }
        }

        private bool IsMachineInRoleServer()
        {
            // With no ConfigDB or no configuration for this machine the result is false, and
            // Connect treats the machine as not a server.
            var configuration = this.ConfigDbManager.ConfigDB?.GetCurrentMachineConfiguration();
            return configuration != null &&
                   (configuration.IsInRole(Torderel.ConfigDB.CentralConfiguration.ConfigInventoryMachineRole.DmsServer) ||
                    configuration.IsInRole(Torderel.ConfigDB.CentralConfiguration.ConfigInventoryMachineRole.Dms));
        }

        private void OnActivateMessageReceived(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, ActivateDmsServiceEntryPointModule.OnActivateMessageReceived))
            {
                // Runs on whichever thread the messaging service uses to deliver the message.
                this.ActivatePeldeRelIfRequested();
            }
        }

        private IRemoteServiceContextService _remoteServiceContextService;
        private IMessagingObserver _messagingObserver;
        private IActivateDmsManager _activateDmsManager;
    }
}
