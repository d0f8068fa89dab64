/*
 * The base of the DMS layers' own exceptions (the application components' business, workflow, presentation and
 * private-interface exceptions derive from it): message, inner exception and serialized state, as Exception keeps them;
 * ErrorCode the archive's error code and AdditionalData what it names (the multi-index dialog's error texts read them).
 */
using System;
using System.Runtime.Serialization;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    [Serializable]
    public class DmsBaseException : Exception
    {
        public DmsBaseException()
        {
        }

        public DmsBaseException(string message)
            : base(message)
        {
        }

        public DmsBaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public int ErrorCode { get; set; }

        public string AdditionalData { get; set; }

        protected DmsBaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
