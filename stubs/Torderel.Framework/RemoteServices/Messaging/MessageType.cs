// Stand-in for the vendor framework's messaging: the kind of a topic message.
namespace Torderel.Framework.RemoteServices.Messaging
{
    public enum MessageType
    {
        System,
        Update,
        Unicast,
        Broadcast,
        RequestExecution,
    }
}
