/*
 * Defines a serializable exception type with the usual message, inner-exception and serialization
 * constructors. It adds no members of its own.
 */
using System;
using System.Runtime.Serialization;

namespace PeldeRel.Migration.ExportDocuments
{
    [Serializable]
    public class MailRetrieveException : Exception
    {
        public MailRetrieveException()
        {
        }

        public MailRetrieveException(string msg) : base(msg)
        {
        }

        public MailRetrieveException(string msg, Exception innerEx) : base(msg, innerEx)
        {
        }

        /// <summary>
        /// Lets instances be rebuilt from serialized data, as the [Serializable] pattern requires.
        /// </summary>
        protected MailRetrieveException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
