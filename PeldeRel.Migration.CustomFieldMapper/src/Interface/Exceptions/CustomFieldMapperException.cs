/*
 * Exception type for the field mapper with the standard constructor set. The protected
 * serialization constructor, together with Serializable, lets instances be rebuilt after being
 * serialized.
 */
using System;
using System.Runtime.Serialization;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.Exceptions
{
    [Serializable]
    public class CustomFieldMapperException : Exception
    {
        public CustomFieldMapperException()
        {
        }

        public CustomFieldMapperException(string message)
            : base(message)
        {
        }

        public CustomFieldMapperException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected CustomFieldMapperException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
