/*
 * Shows errors that the background service reports. It subscribes to the messaging manager in the
 * constructor and unsubscribes on dispose. Build-up and messages on the exception-thrown topic
 * check the exception count through CommunicationWorkItem and show a fixed message when the count
 * is at least one. A message on the transfer-failure topic shows another fixed message. Failures
 * while handling a message are traced and shown, except system exceptions, and a help link request
 * with one specific id opens a fixed entry through LexInformManager.
 */
using System;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Business;
using PeldeRel.HelperLibrary.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Events.Messages;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// handles the exception reported remotely and shows the exception to the user.
    /// </summary>
    public class RemoteExceptionHandlingWorkItem : UIWorkItem
    {
        private readonly IMessagingManager _messagingManager;

        private CommunicationWorkItem _communicationWorkItem;
        private IDmsMessageManager _messageManager;
        private ILexInformManager _lexInformManager;

        /// <summary>
        /// Looked up by key in the root work item's collection on first use and cached in the
        /// field.
        /// </summary>
        private CommunicationWorkItem CommunicationWorkItem =>
            _communicationWorkItem ??
            (_communicationWorkItem = RootWorkItem.WorkItems.Get<CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem"));

        private IDmsMessageManager MessageManager =>
            _messageManager ?? (_messageManager = Services.Get<IDmsMessageManager>(true));

        private ILexInformManager LexInformManager =>
            _lexInformManager ?? (_lexInformManager = Services.Get<ILexInformManager>(true));

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteExceptionHandlingWorkItem"/> class.
        /// </summary>
        /// <param name="messagingManager">The messaging manager.</param>
        [InjectionConstructor]
        public RemoteExceptionHandlingWorkItem([ServiceDependency] IMessagingManager messagingManager)
        {
            Guard.ArgumentNotNull(messagingManager, nameof(messagingManager));
            _messagingManager = messagingManager;
            // Subscribed in the constructor, so messages can arrive before OnBuiltUp runs; Dispose
            // removes the handler again.
            _messagingManager.MessageReceived += OnMessageReceived;
        }

        /// <summary>
        /// is called when the class and sub items have been built up.
        /// </summary>
        /// <param name="id">The id of the work item.</param>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // Checks once at build-up, so exceptions counted before this work item existed are
            // shown even without a new message.
            HandleExceptions();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>True</c> to release both managed and unmanaged resources;
        /// <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removed only when disposing; while the handler stays attached, the messaging
                // manager's event keeps this instance reachable.
                _messagingManager.MessageReceived -= OnMessageReceived;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when [link execute request] is received.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LinkExecuteRequestEventArgs"/> instance containing the event data.</param>
        [OnLinkExecuteRequest]
        public void OnLinkExecuteRequest(object sender, LinkExecuteRequestEventArgs e)
        {
            // Returns for every other link id.
            if (e.LinkId != "MigrationWizard.HelpLinks.TransferArpInfoDbDocument")
            {
                return;
            }

            LexInformManager.OpenLink(1009073);
        }

        private void OnMessageReceived(object sender, DataEventArgs<ITopicMessage> e)
        {
            try
            {
                // Topics other than these two are ignored.
                if (e.Data.TopicName == "LAN:/torderel/dms/migration/exception/thrown")
                {
                    HandleExceptions();
                }
                else if (e.Data.TopicName == "LAN:/torderel/dms/migration/exception/transferArpFailed")
                {
                    HandleTransferArpException();
                }
            }
            catch (Exception ex) when (ex.IsSystemException() == false)
            {
                // The filter lets system exceptions pass. All other exceptions are traced and
                // shown instead of leaving the message handler.
                Tracer.Error("PeldeRel.Migration.Wizard", ex);
                ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", ex);
            }
        }

        private void HandleExceptions()
        {
            // A count below 1 shows nothing. Any count of 1 or more shows the same message once
            // per call, whatever the count.
            if (CommunicationWorkItem.GetExceptionCount() < 1)
            {
                return;
            }

            MessageManager.Show(this, "DOK50024");
        }

        private void HandleTransferArpException()
        {
            MessageManager.Show(this, "DOK50002");
        }
    }
}
