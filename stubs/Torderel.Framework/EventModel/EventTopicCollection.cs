// Stand-in for the vendor framework's event broker: the topics of a work-item tree, by name (kept at the root).
namespace Torderel.Framework.EventModel
{
    using System;
    using System.Collections.Generic;

    public class EventTopicCollection
    {
        private readonly Dictionary<string, EventTopic> topics = new Dictionary<string, EventTopic>(StringComparer.Ordinal);

        public EventTopic this[string topicName] => this.Get(topicName);

        /// <summary>The topic of that name, made on first use.</summary>
        public EventTopic Get(string topicName)
        {
            lock (this.topics)
            {
                if (!this.topics.TryGetValue(topicName, out var topic))
                {
                    topic = new EventTopic(topicName);
                    this.topics.Add(topicName, topic);
                }

                return topic;
            }
        }

        public bool Contains(string topicName)
        {
            lock (this.topics)
            {
                return this.topics.ContainsKey(topicName);
            }
        }

        internal IEnumerable<EventTopic> All
        {
            get
            {
                lock (this.topics)
                {
                    return new List<EventTopic>(this.topics.Values);
                }
            }
        }
    }
}
