/*
 * A conversion that could not be done (no converter for the type, unreadable image, ...).
 */
using System;
using System.Runtime.Serialization;

namespace Torderel.DocumentViewer.IConverterService
{
    [Serializable]
    public class ConvertingException : Exception
    {
        public ConvertingException()
        {
        }

        public ConvertingException(string message) : base(message)
        {
        }

        public ConvertingException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ConvertingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
