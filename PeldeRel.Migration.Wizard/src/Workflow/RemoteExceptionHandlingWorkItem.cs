/*
 * Shows server-side migration errors to the user as messages. It subscribes to the messaging
 * manager's MessageReceived in the constructor and unsubscribes on dispose, and among all received
 * topics it reacts only to the exception-thrown and transfer-failed topics. For exception-thrown,
 * and once at build-up, it asks the communication work item for the exception count and shows a
 * message only if the count is at least one. For transfer-failed it always shows a message. It
 * also answers one help link request by opening a document through the LexInform manager.
 */
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Interface.Business;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Events.Messages;
using Torderel.Framework.ExtensionMethods;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.ServiceModel;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.ExtensionTypes;
using System;
using PeldeRel.HelperLibrary.Interface.Business;
using Torderel.Framework.EventModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
    /// <summary>
    /// Work item for handling subscribed remote exceptions.
    /// </summary>
    public class RemoteExceptionHandlingWorkItem : UIWorkItem
    {
        private readonly IMessagingManager _messagingManager;
        private CommunicationWorkItem _communicationWorkItem;
        private IDmsMessageManager _messageManager;
        private ILexInformManager _lexInformManager;


        private CommunicationWorkItem CommunicationWorkItem
        {
            // Looked up by key among the root work item's child work items rather than in the
            // services, then cached on first use.
            get { return _communicationWorkItem ?? (_communicationWorkItem = RootWorkItem.WorkItems.Get<CommunicationWorkItem>(WorkItemKeys.CommunicationWorkItem)); }
        }

        private IDmsMessageManager MessageManager
        {
            get { return _messageManager ?? (_messageManager = this.Services.Get<IDmsMessageManager>(true)); }
        }

        private ILexInformManager LexInformManager
        {
            get { return _lexInformManager ?? (_lexInformManager = this.Services.Get<ILexInformManager>(true)); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteExceptionHandlingWorkItem"/> class.
        /// </summary>
        /// <param name="messagingManager">The messaging manager.</param>
        [InjectionConstructor]
        public RemoteExceptionHandlingWorkItem([ServiceDependency] IMessagingManager messagingManager)
        {
            Guard.ArgumentNotNull(messagingManager, nameof(messagingManager));

            _messagingManager = messagingManager;
            _messagingManager.MessageReceived += OnMessageReceived;
        }

        /// <inheritdoc />
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // The count is checked at build-up because exceptions that occurred before the
            // subscription existed raise no message here.
            HandleExceptions();
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Unsubscribing only on disposing stops the messaging manager from calling into a
                // disposed work item.
                _messagingManager.MessageReceived -= OnMessageReceived;
            }

            base.Dispose(disposing);
        }

        [OnLinkExecuteRequest]
        public void OnLinkExecuteRequest(object sender, LinkExecuteRequestEventArgs e)
        {
            // Any other link id is ignored here.
            if(e.LinkId != StateKeys.HelpLinks.TransferArpInfoDbDocument)
            {
                return;
            }

            LexInformManager.OpenLink(LexInformIds.TransferArpInfoDbDocument);
        }

        private void OnMessageReceived(object sender, DataEventArgs<ITopicMessage> e)
        {
            try
            {
                if(e.Data.TopicName == "LAN:/torderel/dms/migration/exception/thrown")
                {
                    HandleExceptions();
                }
                else if(e.Data.TopicName == "LAN:/torderel/dms/migration/exception/transferArpFailed")
                {
                    HandleTransferArpException();
                }
            }
            catch(Exception exception) when(!exception.IsSystemException())
            {
                Tracer.Error(Constants.WorkItemLog, exception);
                ExceptionInfo.ShowException(Constants.WorkItemLog, exception);
            }
        }

        private void HandleExceptions()
        {
            // Example: a count of 0 returns silently, while a count of 1 or 5 shows the same
            // single message.
            if(CommunicationWorkItem.GetExceptionCount() < 1)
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
