// Stand-in for the vendor framework's event broker: a method (object sender, TEventArgs e) called when the topic fires.
namespace Torderel.Framework.EventModel
{
    using System;

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic) : this(topic, ThreadOption.Publisher)
        {
        }

        public EventSubscriptionAttribute(string topic, ThreadOption threadOption)
        {
            this.Topic = topic;
            this.ThreadOption = threadOption;
        }

        public string Topic { get; }

        public ThreadOption ThreadOption { get; set; }

        public ThreadOption Thread
        {
            get => this.ThreadOption;
            set => this.ThreadOption = value;
        }
    }
}
