/*
 * An error while reading or writing the DMS database; LastError is the DMS error code where the store gave one,
 * LastErrorText its text, ErrorCode the archive's own error code (bdmsErrorCode) and AdditionalData what it
 * concerns (the unique document id).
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

        public string LastErrorText { get; set; }

        public int ErrorCode { get; set; }

        public string AdditionalData { get; set; }

        protected DmsDataAccessException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
