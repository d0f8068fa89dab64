// Stand-in for the vendor framework's messaging service: hands messages to the MessageBus of this machine.
namespace Torderel.Framework.RemoteServices.Messaging
{
    using System;
    using Torderel.Framework.Diagnostics;

    internal sealed class MessagingService : IMessagingService
    {
        public IObservable<ITopicMessage> CreateObservable(string topicName)
        {
            Guard.ArgumentNotNullOrEmptyString(topicName, nameof(topicName));
            return new TopicObservable(topicName);
        }

        public void PublishMessage(ITopicMessage message)
        {
            Guard.ArgumentNotNull(message, nameof(message));
            Guard.ArgumentNotNullOrEmptyString(message.TopicName, "message.TopicName");
            MessageBus.Publish(message);
        }

        private sealed class TopicObservable : IObservable<ITopicMessage>
        {
            private readonly string topicName;

            public TopicObservable(string topicName)
            {
                this.topicName = topicName;
            }

            public IDisposable Subscribe(IObserver<ITopicMessage> observer)
            {
                Guard.ArgumentNotNull(observer, nameof(observer));
                return MessageBus.Subscribe(this.topicName, observer);
            }
        }
    }
}
