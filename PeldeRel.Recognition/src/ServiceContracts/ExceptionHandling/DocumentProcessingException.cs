/*
 * Exception type for failures while processing a document; its constructors only pass the message
 * and inner exception on to Exception.
 */
using System;

namespace PeldeRel.Recognition.ServiceContracts.ExceptionHandling
{
    /// <inheritdoc />
    public class DocumentProcessingException : Exception
    {
        public DocumentProcessingException()
        { }

        /// <inheritdoc />
        public DocumentProcessingException(string message)
            : base(message)
        { }

        /// <inheritdoc />
        public DocumentProcessingException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
