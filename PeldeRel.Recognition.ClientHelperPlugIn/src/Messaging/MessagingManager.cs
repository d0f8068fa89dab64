/*
 * Subscribes one shared DdaObserver to three LAN topics for a user and forwards matching messages
 * as an application event. MessagingManager keeps each user's subscription handles so
 * DisposeMessaging can end delivery for that user. DdaObserver passes on only messages whose
 * USERID equals its ApplicationUser and republishes them as the global NewInformationReceived
 * event. Initialize must run before any message is forwarded, because it sets that user and
 * creates the subscriptions.
 */
namespace PeldeRel.Recognition.ClientHelperPlugIn.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using PeldeRel.Recognition.ServiceContracts.Interfaces;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.RemoteServices.Messaging;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IMessagingManager))]
    public class MessagingManager : IMessagingManager
    {
        private readonly IMessagingService messagingService;
        private readonly DdaObserver ddaObserver;

        /// <summary>
        /// Maps a user identifier to the handles returned by Subscribe; entries are added in
        /// Initialize and removed in DisposeMessaging.
        /// </summary>
        private IDictionary<string, IList<IDisposable>> observerMessageEvents = new Dictionary<string, IList<IDisposable>>();

        [InjectionConstructor]
        public MessagingManager([ServiceDependency] IMessagingService messagingService, [ServiceDependency] DdaObserver ddaObserver)
        {
            this.messagingService = messagingService;
            this.ddaObserver = ddaObserver;
        }

        public void Initialize(string userAccountIdentifier)
        {
            // A null or empty identifier creates no subscriptions and leaves the observer's user
            // unchanged.
            if (string.IsNullOrEmpty(userAccountIdentifier))
            {
                return;
            }

            // The observer is shared, so this value filters messages for every subscription it
            // holds.
            this.ddaObserver.ApplicationUser = userAccountIdentifier;

            // The shared observer serves one user at a time, so earlier subscriptions are ended
            // before new ones are made.
            foreach (var existingUser in observerMessageEvents.Keys.ToList())
            {
                DisposeMessaging(existingUser);
            }

            // DisposeMessaging releases every handle added to this list.
            IList<IDisposable> disposables = new List<IDisposable>();
            observerMessageEvents[userAccountIdentifier] = disposables;

            // Each handle is kept because disposing it is the only shown way to stop delivery from
            // that topic.
            disposables.Add(this.messagingService.CreateObservable("LAN:/torderel/dms/recognition/documentpreprocessed").Subscribe(this.ddaObserver));
            disposables.Add(this.messagingService.CreateObservable("LAN:/torderel/dms/recognition/documentanalysed").Subscribe(this.ddaObserver));
            disposables.Add(this.messagingService.CreateObservable("LAN:/torderel/dms/recognition/analyseerroroccurred").Subscribe(this.ddaObserver));
        }

        public void DisposeMessaging(string userAccountIdentifier)
        {
            if (string.IsNullOrEmpty(userAccountIdentifier))
            {
                return;
            }

            if (observerMessageEvents != null)
            {
                observerMessageEvents.TryGetValue(userAccountIdentifier, out IList<IDisposable> disposables);
                if (disposables != null)
                {
                    foreach (var item in disposables)
                    {
                        item.Dispose();
                    }
                    disposables.Clear();
                }
                // Removing an identifier that has no entry does nothing, so disposing an unknown
                // user is harmless.
                observerMessageEvents.Remove(userAccountIdentifier);
            }
        }
    }

    [Service(typeof(DdaObserver))]
    public class DdaObserver : IObserver<ITopicMessage>
    {
        public string ApplicationUser { get; set; }

        [EventPublication("topics://PeldeRel.Recognition.ClientHelper.NewInformationReceived", PublicationScope.Global)]
        public event EventHandler<DataEventArgs<ITopicMessage>> NewInformationReceived;

        public void OnCompleted()
        {
            // Completion raises the event with null data, so handlers must allow a null message.
            this.FireNewInformationReceived(null);
        }

        /// <summary>
        /// Stream errors are dropped without raising the event.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        public void OnNext(ITopicMessage value)
        {
            var messageContent = value.GetTableContent();
            // String equality here is ordinal and case-sensitive: with ApplicationUser "u1", a
            // message with USERID "u1" is forwarded, while "U1" or a message with no USERID key is
            // dropped.
            if (messageContent != null && messageContent.Count > 0 && messageContent.ContainsKey(DdaConstants.MessageContentUserId) && messageContent[DdaConstants.MessageContentUserId] == this.ApplicationUser)
            {
                this.FireNewInformationReceived(value);
            }
        }

        private void FireNewInformationReceived(ITopicMessage topicMessage)
        {
            // With no subscribers the event is null and nothing is raised.
            this.NewInformationReceived?.Invoke(this, new DataEventArgs<ITopicMessage>(topicMessage));
        }
    }
}
