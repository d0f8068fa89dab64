/*
 * Turns activation topic messages into a plain .NET event. SubscribeToMessages registers this
 * object as an observer of the activation topic and keeps the returned subscription. OnNext raises
 * ActivateMessageReceived for matching messages. UnsubscribeFromMessages, also called by Dispose,
 * disposes every kept subscription. Stream errors are only traced, and completion is ignored.
 */
using System;
using System.Collections.Generic;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.ActivateDmsService.Interface.Business;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.ActivateDmsService.Business
{
    [Service(typeof(IMessagingObserver))]
    public class MessagingObserver : IMessagingObserver, IObserver<ITopicMessage>, IDisposable
    {
        [InjectionConstructor]
        public MessagingObserver([ServiceDependency]WorkItem workItem)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, MessagingObserverModule.Constructor))
            {
                this._workItem = workItem;
            }
        }

        private readonly WorkItem _workItem;
        private IMessagingService _messagingService;

        private IMessagingService MessagingService
        {
            get { return this._messagingService ?? (this._messagingService = this._workItem.Services.Get<IMessagingService>(true)); }
        }

        /// <summary>
        /// Every SubscribeToMessages call adds another subscription, so subscribing twice delivers
        /// each message twice until UnsubscribeFromMessages empties the list.
        /// </summary>
        private readonly IList<IDisposable> observerMessageEvents = new List<IDisposable>();
        

        public void SubscribeToMessages()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, MessagingObserverModule.SubscribeToMessages))
            {
                this.observerMessageEvents.Add(
                    this.MessagingService.CreateObservable("LAN:/torderel/dms/migration/activation/activate").Subscribe((IObserver<ITopicMessage>)this));
            }
        }

        public void UnsubscribeFromMessages()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, MessagingObserverModule.UnsubscribeFromMessages))
            {
                foreach (IDisposable subscription in this.observerMessageEvents)
                {
                    subscription.Dispose();
                }

                // Clearing after disposal lets a later subscribe start fresh and stops a second
                // unsubscribe from disposing the same subscriptions again.
                this.observerMessageEvents.Clear();
            }
            
        }

        public event EventHandler ActivateMessageReceived;

        private void FireActivateMessageReceived()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, MessagingObserverModule.FireActivateMessageReceived))
            {
                // With no handler attached nothing is raised; attached handlers run synchronously
                // on the thread that delivered the message.
                this.ActivateMessageReceived?.Invoke(this, EventArgs.Empty);
            }
        }

        public void OnNext(ITopicMessage value)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, MessagingObserverModule.OnNext))
            {
                // Only a topic name that exactly matches the subscribed topic raises the event; a
                // null message is ignored.
                if (value?.TopicName == "LAN:/torderel/dms/migration/activation/activate")
                {
                    this.FireActivateMessageReceived();
                }
            }
        }

        public void OnError(Exception error)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, MessagingObserverModule.OnError))
            {
                Tracer.Error(TraceCategories.ActivateDmsService, error);
            }
        }

        /// <summary>
        /// Completion of the stream changes nothing; subscriptions stay in the list until
        /// unsubscribed.
        /// </summary>
        public void OnCompleted()
        {
            
        }

        /// <summary>
        /// The class has no finalizer, so only the disposing path does anything, and it
        /// unsubscribes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, MessagingObserverModule.Dispose))
            {
                if (disposing)
                {
                    this.UnsubscribeFromMessages();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
