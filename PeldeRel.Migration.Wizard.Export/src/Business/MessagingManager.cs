/*
 * Subscribes one shared messaging observer to a set of ten LAN migration and export topics.
 * Everything the observer receives is re-raised as this class's own MessageReceived event, with
 * this instance as sender. Subscriptions start in the constructor and are held as IDisposable
 * handles until DisposeMessaging or Dispose ends them.
 */
namespace PeldeRel.Migration.Wizard.Export.Business
{
    using PeldeRel.Migration.Wizard.Base.Interface.Business;
    using PeldeRel.Migration.Wizard.Export.Interface.Business;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.RemoteServices.Messaging;
    using Torderel.Framework.ServiceModel;
    using System;
    using System.Collections.Generic;

    [Service(typeof(IMessagingManager))]
    public class MessagingManager : IMessagingManager, IDisposable
    {
        private readonly IMessagingService _messagingService;
        private readonly IMessagingObserver _messagingObserver;
        /// <summary>
        /// One handle per topic subscription; disposing a handle ends that subscription.
        /// </summary>
        private readonly IList<IDisposable> observerMessageEvents = new List<IDisposable>();


        public event EventHandler<DataEventArgs<ITopicMessage>> MessageReceived;

        [InjectionConstructor]
        public MessagingManager([ServiceDependency] IMessagingService messagingService, 
            [ServiceDependency] IMessagingObserver messagingObserver)
        {
            _messagingService = messagingService;
            _messagingObserver = messagingObserver;

            // Hooked before subscribing, so a message delivered as soon as a subscription opens
            // already reaches OnMessageReceived.
            _messagingObserver.MessageReceived += OnMessageReceived;

            SubscribeToTopics();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // UnsubscribeFromTopics already empties the list, so the following
                // DisposeMessaging finds nothing left and disposes nothing twice.
                UnsubscribeFromTopics();
                DisposeMessaging();
                _messagingObserver.MessageReceived -= OnMessageReceived;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void SubscribeToTopics()
        {
            // All ten topics feed the same observer, so MessageReceived carries every topic
            // through one event and handlers must tell them apart from the message itself.
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/service/initializationFinished").Subscribe(_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/requirements/update").Subscribe(_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/state/update").Subscribe(_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/errors/update").Subscribe(_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/postMigration/update").Subscribe(_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/exception/thrown").Subscribe(_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/exception/transferArpFailed").Subscribe(_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/activation/update").Subscribe(_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/service/started").Subscribe(_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/export/state/update").Subscribe(_messagingObserver));
        }

        private void UnsubscribeFromTopics()
        {
            DisposeMessaging();
        }

        private void OnMessageReceived(object sender, DataEventArgs<ITopicMessage> e)
        {
            // The null-conditional call skips raising when no handler is attached.
            this.MessageReceived?.Invoke(this, e);
        }

        /// <summary>
        /// Public and repeatable: clearing the list after disposing makes a second call, including
        /// both calls reached from Dispose, a no-op.
        /// </summary>
        public void DisposeMessaging()
        {
            foreach (IDisposable subscription in observerMessageEvents)
            {
                subscription.Dispose();
            }

            observerMessageEvents.Clear();
        }
    }
}
