// Stand-in for the vendor framework's messaging: makes topic messages.
namespace Torderel.Framework.RemoteServices.Messaging
{
    using System.Collections.Generic;

    public static class MessagingServiceFactory
    {
        public static ITopicMessage CreateTableTopicMessage(MessageType messageType, string topicName, IDictionary<string, string> content)
            => new TableTopicMessage(messageType, topicName, content);
    }
}
