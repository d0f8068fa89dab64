// Stand-in for the vendor framework's security exception: the framework's security checks refused an operation.
namespace Torderel.Framework.Security
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class FrameworkSecurityException : Exception
    {
        public FrameworkSecurityException()
        {
        }

        public FrameworkSecurityException(string message)
            : base(message)
        {
        }

        public FrameworkSecurityException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected FrameworkSecurityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
