// Stand-in for the Sdd client's exception for a failed service request.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    using System;

    public class ServiceException : Exception
    {
        public ServiceException(string message)
            : base(message)
        {
        }

        public ServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
