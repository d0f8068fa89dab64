// Stand-in for the framework's service-bus acknowledgement: the ticket a process step runs under and the answer of a process.
using System;

namespace Torderel.Framework.ServiceBus
{
    [Serializable]
    public class Acknowledgement
    {
        public Guid Ticket { get; set; } = Guid.NewGuid();

        public AcknowledgeType MessageType { get; set; } = AcknowledgeType.Success;

        public string Message { get; set; }
    }
}
