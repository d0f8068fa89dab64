// Stand-in for the vendor framework's event broker: an event whose raising fires the topic.
namespace Torderel.Framework.EventModel
{
    using System;

    [AttributeUsage(AttributeTargets.Event, AllowMultiple = true)]
    public sealed class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic) : this(topic, PublicationScope.Global)
        {
        }

        public EventPublicationAttribute(string topic, PublicationScope scope)
        {
            this.Topic = topic;
            this.Scope = scope;
        }

        public string Topic { get; }

        public PublicationScope Scope { get; set; }
    }
}
