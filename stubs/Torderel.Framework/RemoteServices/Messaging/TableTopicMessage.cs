// Stand-in for the vendor framework's messaging: a topic message carrying a table of string values.
namespace Torderel.Framework.RemoteServices.Messaging
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class TableTopicMessage : ITopicMessage
    {
        private readonly Dictionary<string, string> content;

        public TableTopicMessage(MessageType messageType, string topicName, IDictionary<string, string> content)
        {
            this.MessageType = messageType;
            this.TopicName = topicName;
            this.content = content == null ? new Dictionary<string, string>() : new Dictionary<string, string>(content);
        }

        public string TopicName { get; }

        public MessageType MessageType { get; }

        public IDictionary<string, string> GetTableContent() => new Dictionary<string, string>(this.content);

        public override string ToString() => this.TopicName + " (" + this.MessageType + ", " + this.content.Count + " values)";
    }
}
