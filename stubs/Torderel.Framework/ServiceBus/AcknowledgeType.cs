// Stand-in for the framework's service-bus acknowledgement kinds.
namespace Torderel.Framework.ServiceBus
{
    public enum AcknowledgeType
    {
        Success,
        Failure
    }
}
