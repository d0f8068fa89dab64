// Stand-in for the vendor framework's base exception (Torderel.Framework.Diagnostics.FrameworkException).
namespace Torderel.Framework.Diagnostics
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class FrameworkException : Exception
    {
        public FrameworkException()
        {
        }

        public FrameworkException(string message) : base(message)
        {
        }

        public FrameworkException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected FrameworkException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
