/*
 * Collects status messages published by the migration service and passes them on through a single
 * MessageReceived event. The constructor hooks the injected observer's event and then subscribes
 * that same observer to a fixed set of topics, keeping the returned subscription handles. Every
 * incoming message, whatever its topic, reaches listeners with this manager as sender.
 * DisposeMessaging, which Dispose also calls, ends all subscriptions.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.Business;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Business
{
    /// <summary>
    /// Provides the capability to handle all incoming messages.
    /// </summary>
    [Service(typeof(IMessagingManager))]
    public class MessagingManager : IMessagingManager, IDisposable
    {
        #region Properties

        /// <summary>
        /// Occurs when a message are received.
        /// </summary>
        public event EventHandler<DataEventArgs<ITopicMessage>> MessageReceived;

        #endregion

        #region Private fields

        private readonly IMessagingService _messagingService;
        private readonly IMessagingObserver _messagingObserver;
        /// <summary>
        /// Subscription handles returned by Subscribe; disposing one ends delivery for that topic.
        /// </summary>
        private readonly IList<IDisposable> observerMessageEvents = new List<IDisposable>();

        #endregion

        #region Constructor

        /// <summary>
        /// Injecting constructor.
        /// </summary>
        /// <param name="messagingService">A Messaging Service.</param>
        /// <param name="messagingObserver">A Messaging Observer.</param>
        [InjectionConstructor]
        public MessagingManager([ServiceDependency] IMessagingService messagingService, [ServiceDependency] IMessagingObserver messagingObserver)
        {
            _messagingService = messagingService;
            _messagingObserver = messagingObserver;
            // Hooked before subscribing, so messages that arrive as soon as a subscription exists
            // are already forwarded.
            _messagingObserver.MessageReceived += OnMessageReceived;
            SubscribeToTopics();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose method.
        /// </summary>
        /// <param name="disposing">If disposing true value is passed.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed path does any work, so a call with false has no effect.
            if (disposing)
            {
                UnsubscribeFromTopics();
                DisposeMessaging();
                _messagingObserver.MessageReceived -= OnMessageReceived;
            }
        }

        /// <summary>
        /// Disposes pending subscriptions.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The observer is cast to IObserver&lt;ITopicMessage&gt;, and construction fails with
        /// InvalidCastException if the injected observer does not implement it. All nine topics
        /// share this one observer, so listeners must tell the messages apart from the message
        /// itself.
        /// </summary>
        private void SubscribeToTopics()
        {
            //Topics MigrationWizardService publishes
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/service/initializationFinished").Subscribe((IObserver<ITopicMessage>)_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/requirements/update").Subscribe((IObserver<ITopicMessage>)_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/state/update").Subscribe((IObserver<ITopicMessage>)_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/errors/update").Subscribe((IObserver<ITopicMessage>)_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/postMigration/update").Subscribe((IObserver<ITopicMessage>)_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/exception/thrown").Subscribe((IObserver<ITopicMessage>)_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/exception/transferArpFailed").Subscribe((IObserver<ITopicMessage>)_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/activation/update").Subscribe((IObserver<ITopicMessage>)_messagingObserver));
            observerMessageEvents.Add(_messagingService.CreateObservable("LAN:/torderel/dms/migration/service/started").Subscribe((IObserver<ITopicMessage>)_messagingObserver));
        }

        private void UnsubscribeFromTopics()
        {
            // Same as DisposeMessaging; Dispose then calls DisposeMessaging again, which finds the
            // list already empty and does nothing.
            DisposeMessaging();
        }

        private void OnMessageReceived(object sender, DataEventArgs<ITopicMessage> e)
        {
            // The null-conditional call skips raising the event when nobody listens; the event
            // args are passed on unchanged.
            MessageReceived?.Invoke(this, e);
        }


        /// <summary>
        /// Disposes pending subscriptions.
        /// </summary>
        public void DisposeMessaging()
        {
            // Handles are disposed in subscription order; clearing the list afterwards makes
            // further calls do nothing.
            foreach (IDisposable observerMessageEvent in observerMessageEvents)
            {
                observerMessageEvent.Dispose();
            }

            observerMessageEvents.Clear();
        }
        #endregion
    }
}
