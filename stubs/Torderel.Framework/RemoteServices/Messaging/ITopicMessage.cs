// Stand-in for the vendor framework's messaging: a message published on a topic, with a table of string values.
namespace Torderel.Framework.RemoteServices.Messaging
{
    using System.Collections.Generic;

    public interface ITopicMessage
    {
        string TopicName { get; }

        MessageType MessageType { get; }

        /// <summary>The message's table of values (empty where it has none).</summary>
        IDictionary<string, string> GetTableContent();
    }
}
