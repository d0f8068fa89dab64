// Stand-in for the vendor framework: the channel to a remote service failed.
namespace Torderel.Framework.RemoteServiceModel
{
    using System;

    [Serializable]
    public class RemoteServiceCommunicationException : RemoteServiceException
    {
        public RemoteServiceCommunicationException(string message) : base(message)
        {
        }

        public RemoteServiceCommunicationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
