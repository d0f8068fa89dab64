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

        /// <summary>An exception under the framework error key <paramref name="exceptionId"/>, which is its message.</summary>
        public FrameworkException(Exception innerException, string exceptionId) : base(exceptionId, innerException)
        {
        }

        protected FrameworkException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
