/*
 * An error while reading or writing the DMS database; LastError is the DMS error code where the store gave one.
 */
using System;
using System.Runtime.Serialization;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    [Serializable]
    public class DmsDataAccessException : Exception
    {
        public DmsDataAccessException()
        {
        }

        public DmsDataAccessException(string message)
            : base(message)
        {
        }

        public DmsDataAccessException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public int LastError { get; set; }

        protected DmsDataAccessException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
