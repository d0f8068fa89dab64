/*
 * Coordinates the wizard's start-up with the migration service through messages.
 * StartInitialization clears IsInitialized, resets the wait handle and asks the service to
 * initialize. When the initializationFinished message arrives, InitOverview marks the work item
 * initialized, releases WaitForInitializationToFinish and refreshes all reports. On the first such
 * message only, it may trigger a requirements check and then raises the event that shows the
 * overview. A service-started message registers the client again; disposal unregisters it and can
 * shut the service down.
 */
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using System;
using System.Linq;
using System.Threading;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Extensions;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServices.Messaging;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    [Service(typeof(IInitializationWorkItem))]
    public class InitializationWorkItem : WorkItemBase, IInitializationWorkItem
    {
        #region Fields

        /// <summary>
        /// Cleared after the first completed initialization, so later initializationFinished
        /// messages only refresh reports; they neither check requirements nor show the overview
        /// again.
        /// </summary>
        private bool _isFirstInitialization = true;
        /// <summary>
        /// Stays unsignaled until InitOverview sets it; StartInitialization resets it, so a new
        /// wait blocks again.
        /// </summary>
        private readonly ManualResetEventSlim _manualResetEventSlim = new ManualResetEventSlim();
        private IMessagingManager _messagingManager;
        private IDmsMessageManager _messageManager;
        #endregion

        #region Properties

        private IMessagingManager MessagingManager => _messagingManager ?? (_messagingManager = Services.Get<IMessagingManager>(true));

        private IDmsMessageManager MessageManager => _messageManager ?? (_messageManager = Services.Get<IDmsMessageManager>(true));

        /// <summary>
        /// Read only in Dispose: when true, the service is shut down after the client is
        /// unregistered.
        /// </summary>
        public bool ShutdownServiceOnDispose { get; set; }
        #endregion

        #region Events

        [EventPublication("PeldeRel.Migration.Wizard.Export.Workflow.MainWorkItem.ShowOverviewSmartPartInMainSmartPart", PublicationScope.Global)]
        public event EventHandler ShowOverviewSmartPartInMainSmartPartEvent;
        #endregion

        #region Public Methods

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // Subscribed here and removed in Dispose; both service messages handled below arrive
            // through this handler.
            MessagingManager.MessageReceived += OnMessageReceived;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The client is unregistered before the optional shutdown and before the message
                // handler is removed.
                CommunicationWorkItem.UnregisterClient();

                if (ShutdownServiceOnDispose)
                {
                    CommunicationWorkItem.ShutdownService();
                }

                MessagingManager.MessageReceived -= OnMessageReceived;
            }

            base.Dispose(disposing);
        }

        public bool IsInitialized { get; private set; }

        public void StartInitialization()
        {
            // Cleared before the service is asked to start. InitOverview returns early while
            // IsInitialized is true, so clearing it lets the next finished message be handled
            // again.
            IsInitialized = false;
            _manualResetEventSlim.Reset();
            CommunicationWorkItem.StartInitialization();
        }

        public void WaitForInitializationToFinish()
        {
            // Blocks without a timeout until InitOverview signals; if no initializationFinished
            // message arrives, the caller keeps waiting.
            _manualResetEventSlim.Wait();
        }
        #endregion

        /// <summary>
        /// On failure, the message keyed DOK50022 is shown with the user name and system from the
        /// result, and false is returned; success returns true without any message.
        /// </summary>
        public bool RegisterClient()
        {
            var result = CommunicationWorkItem.RegisterClient();

            if (!result.Successful)
            {
                MessageManager.Show(this, "DOK50022", result.TorderelUserName, result.System);

                return false;
            }

            return true;
        }

        #region Event Methods

        private void OnMessageReceived(object sender, DataEventArgs<ITopicMessage> e)
        {
            // Messages without data or topic name are ignored, as are all topics not listed below.
            if (e?.Data?.TopicName == null)
            {
                return;
            }

            switch (e.Data.TopicName)
            {
                case "LAN:/torderel/dms/migration/service/initializationFinished":
                    InitOverview();
                    return;
                case "LAN:/torderel/dms/migration/service/started":
                    // Registers again after the service has started; the result is discarded, so
                    // no failure message appears on this path.
                    CommunicationWorkItem.RegisterClient();
                    return;
            }
        }
        #endregion

        private void InitOverview()
        {
            try
            {
                // Prevents a second handling of initializationFinished unless StartInitialization
                // has run in between.
                if (IsInitialized)
                {
                    return;
                }

                IsInitialized = true;
                // The wait handle is set before the reports are refreshed, so a waiting thread can
                // continue while the refresh below is still running.
                _manualResetEventSlim.Set();

                RequirementsReportWorkItem.UpdateReport();
                MigrationReportWorkItem.UpdateReport();
                MigrationErrorReportWorkItem.UpdateReport();
                PostMigrationReportWorkItem.UpdateReport();
                ActivationReportWorkItem.UpdateReport();

                if (!_isFirstInitialization)
                {
                    return;
                }

                _isFirstInitialization = false;

                // Requirements are checked again only outside read-only mode, and only when there
                // are no inspections, any inspection is not migrateable, or the migration state is
                // None or Ready. Example: state Ready with all inspections migrateable still
                // triggers a check. Any other state with all inspections migrateable does not.
                if (!NavigationStateWorkItem.IsApplicationInReadOnlyMode
                    && (!RequirementsReportWorkItem.Report.Inspections.Any()
                        || RequirementsReportWorkItem.Report.Inspections.Any(x => !x.Result.IsMigrateable())
                        || MigrationReportWorkItem.Report.State == MigrationState.None
                        || MigrationReportWorkItem.Report.State == MigrationState.Ready))
                {
                    CommunicationWorkItem.CheckRequirements();
                }

                // Raised only on the first initialization, after the optional check.
                ShowOverviewSmartPartInMainSmartPartEvent?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Any exception from the refresh, the check or the event is traced and shown to
                // the user, so it does not leave the message handler.
                Tracer.Error("PeldeRel.Migration.Wizard", ex);
                ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", ex);
            }
        }
    }
}
