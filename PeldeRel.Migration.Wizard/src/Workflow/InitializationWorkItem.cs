/*
 * Drives the start-up handshake with the migration service and reacts to its messages.
 * StartInitialization clears the flag and resets the wait handle, then asks the service to
 * initialize. When the service reports that initialization has finished, InitOverview releases
 * waiters and refreshes every report. On the first run only, it may also request a requirements
 * check and show the overview. Dispose unregisters the client, can shut the service down, and
 * detaches the message handler.
 */
using System;
using System.Linq;
using System.Threading;
using Torderel.Framework.EventModel;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Base.Business.ServiceWrappers;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.Diagnostics;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Extensions;

namespace PeldeRel.Migration.Wizard.Workflow
{
    [Service(typeof(IInitializationWorkItem))]
    public class InitializationWorkItem : WorkItemBase, IInitializationWorkItem
    {
        #region Fields

        /// <summary>
        /// True until the first InitOverview passes its report refresh; it is never set back, so
        /// the requirements check and overview event run at most once.
        /// </summary>
        private bool _isFirstInitialization = true;
        /// <summary>
        /// Blocks WaitForInitializationToFinish until InitOverview signals it; StartInitialization
        /// resets it for a new round.
        /// </summary>
        private readonly ManualResetEventSlim _manualResetEventSlim = new ManualResetEventSlim();

        #endregion

        #region Properties

        private IMessagingManager _messagingManager;

        private IMessagingManager MessagingManager
        {
            get => _messagingManager ?? (_messagingManager = Services.Get<IMessagingManager>(true));
        }

        private IDmsMessageManager _messageManager;

        private IDmsMessageManager MessageManager
        {
            get => _messageManager ?? (_messageManager = Services.Get<IDmsMessageManager>(true));
        }

        /// <summary>
        /// When true, disposal also asks the service to shut down after the client is unregistered.
        /// </summary>
        public bool ShutdownServiceOnDispose { get; set; }

        [EventPublication("PeldeRel.Migration.Wizard.Workflow.MainWorkItem.ShowOverviewSmartPartInMainSmartPart", PublicationScope.Global)]
        public event EventHandler ShowOverviewSmartPartInMainSmartPartEvent;
        
        public bool IsInitialized { get; private set; }
        #endregion
        
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            // Message handling starts at build-up, and Dispose removes the same handler.
            MessagingManager.MessageReceived += OnMessageReceived;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CommunicationWorkItem.UnregisterClient();

                if (ShutdownServiceOnDispose)
                {
                    CommunicationWorkItem.ShutdownService();
                }

                MessagingManager.MessageReceived -= OnMessageReceived;
            }

            base.Dispose(disposing);
        }

        public void StartInitialization()
        {
            IsInitialized = false;
            // The reset happens before the request is sent, so a finished message for this round
            // sets the handle again.
            _manualResetEventSlim.Reset();
            CommunicationWorkItem.StartInitialization();
        }

        public void WaitForInitializationToFinish()
        {
            // Blocks the calling thread with no timeout until InitOverview sets the handle.
            _manualResetEventSlim.Wait();
        }

        public bool RegisterClient()
        {
            var clientRegistrationResult = CommunicationWorkItem.RegisterClient();
            if (clientRegistrationResult.Successful == false)
            {
                // The message is shown with the user name and system from the registration result,
                // and false tells the caller registration failed.
                MessageManager.Show(this, "DOK50022",
                    clientRegistrationResult.TorderelUserName,
                    clientRegistrationResult.System);
                return false;
            }
            return true;
        }

        private void OnMessageReceived(object sender, DataEventArgs<ITopicMessage> e)
        {
            // Null arguments or messages without a topic are ignored; topics other than the two
            // below fall through the switch.
            if (e == null || e.Data?.TopicName == null)
            {
                return;
            }

            switch (e.Data.TopicName)
            {
                case "LAN:/torderel/dms/migration/service/initializationFinished":
                    InitOverview();
                    break;
                case "LAN:/torderel/dms/migration/service/started":
                    // Registers again after the service restarts; the result is not checked here.
                    CommunicationWorkItem.RegisterClient();
                    break;
            }
        }

        private void InitOverview()
        {
            try
            {
                // Repeated finished messages do nothing until StartInitialization clears the flag.
                if (IsInitialized)
                {
                    return;
                }

                IsInitialized = true;
                // Waiters are released here, before the report refreshes below have run.
                _manualResetEventSlim.Set();

                // All five reports are refreshed on every initialization, not only the first.
                RequirementsReportWorkItem.UpdateReport();
                MigrationReportWorkItem.UpdateReport();
                MigrationErrorReportWorkItem.UpdateReport();
                PostMigrationReportWorkItem.UpdateReport();
                ActivationReportWorkItem.UpdateReport();

                if (_isFirstInitialization == false)
                {
                    return;
                }

                _isFirstInitialization = false;

                // In read-only mode no requirements check is requested, but the overview event
                // below still fires.
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode == false)
                {
                    // A check is requested if no inspections exist, any inspection is not
                    // migrateable, the migration state is Unknown or Ready, or the data path has
                    // changed.
                    if (RequirementsReportWorkItem.Report.Inspections.Any() == false ||
                        RequirementsReportWorkItem.Report.Inspections.Any(x => x.Result.IsMigrateable() == false) ||
                        MigrationReportWorkItem.Report.State == MigrationState.Unknown ||
                        MigrationReportWorkItem.Report.State == MigrationState.Ready ||
                        CommunicationWorkItem.HasDataPathChanged())
                    {
                        CommunicationWorkItem.CheckRequirements();
                    }
                }

                ShowOverviewSmartPartInMainSmartPartEvent?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Errors are traced and shown, not rethrown; IsInitialized stays true, so later
                // finished messages return early.
                Tracer.Error("PeldeRel.Migration.Wizard", ex);
                ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", ex);
            }
        }
    }
}
