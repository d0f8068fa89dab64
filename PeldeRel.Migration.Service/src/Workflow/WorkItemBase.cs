/*
 * Base class for work items that gives subclasses lazily resolved framework services and a way to
 * broadcast update messages. Each service is fetched from Services on first use and cached.
 * SendMessage publishes a notification for a topic and keeps messaging errors from reaching the
 * caller.
 */
using System;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Workflow
{
    public class WorkItemBase : WorkItem
    {
        private IWorkItemManager _workItemManager;
        private IInitializationWorkItem _initializationWorkItem;
        private IMessagingService _messagingService;
        private IConfirmationsManager _confirmationsManager;
        private IExceptionsWorkItem _exceptionsWorkItem;

        /// <summary>
        /// Each property below resolves its service once on first access and then returns the
        /// cached instance.
        /// </summary>
        protected IWorkItemManager WorkItemManager
        {
            get { return _workItemManager ?? (_workItemManager = Services.Get<IWorkItemManager>(throwException: true)); }
        }

        protected IInitializationWorkItem InitializationWorkItem
        {
            get { return _initializationWorkItem ?? (_initializationWorkItem = Services.Get<IInitializationWorkItem>(throwException: true)); }
        }

        protected IMessagingService MessagingService
        {
            get { return _messagingService ?? (_messagingService = Services.Get<IMessagingService>(throwException: true)); }
        }

        protected IConfirmationsManager ConfirmationsManager
        {
            get { return _confirmationsManager ?? (_confirmationsManager = Services.Get<IConfirmationsManager>(throwException: true)); }
        }

        protected IExceptionsWorkItem ExceptionsWorkItem
        {
            get { return _exceptionsWorkItem ?? (_exceptionsWorkItem = Services.Get<IExceptionsWorkItem>(throwException: true)); }
        }

        /// <summary>
        /// Sends an Update table-topic message for the given topic with a null payload.
        /// </summary>
        protected void SendMessage(string topic)
        {
            try
            {
                var message = MessagingServiceFactory.CreateTableTopicMessage(MessageType.Update, topic, null);
                MessagingService.PublishMessage(message);
            }
            catch (Exception exception) when (!exception.IsSystemException())
            {
                Tracer.Error("PeldeRel.Migration.Service", exception);
            }
        }
    }
}
