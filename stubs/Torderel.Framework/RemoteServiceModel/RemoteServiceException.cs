// Stand-in for the vendor framework: a remote service could not be reached or failed.
namespace Torderel.Framework.RemoteServiceModel
{
    using System;
    using Torderel.Framework.Diagnostics;

    [Serializable]
    public class RemoteServiceException : FrameworkException
    {
        public RemoteServiceException(string message) : base(message)
        {
        }

        public RemoteServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
