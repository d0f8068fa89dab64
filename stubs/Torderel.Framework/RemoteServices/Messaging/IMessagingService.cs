// Stand-in for the vendor framework's messaging service: topics ("LAN:/...", "topics://...") as a bus between the
// programs of this machine.
namespace Torderel.Framework.RemoteServices.Messaging
{
    using System;

    public interface IMessagingService
    {
        /// <summary>The messages published on the topic from now on; disposing a subscription ends its delivery.</summary>
        IObservable<ITopicMessage> CreateObservable(string topicName);

        void PublishMessage(ITopicMessage message);
    }
}
