// Stand-in for the master-data service client's failure of a request (the service answered with an error).
namespace Torderel.Sdd.Data.ClientInterfaces
{
    using System;

    [Serializable]
    public class ServiceException : Exception
    {
        public ServiceException()
        {
        }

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
