/*
 * An error of a DMS business service (persistence and lookup services), wrapping the data-access error behind it:
 * its DMS error code (DmsSaperionErrorCode numbers), the datum it concerns and whether it is the root cause.
 */
using System;
using System.Runtime.Serialization;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    [Serializable]
    public class DmsBusinessException : DmsBaseException
    {
        public DmsBusinessException()
        {
        }

        public DmsBusinessException(string message)
            : base(message)
        {
        }

        public DmsBusinessException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public int ErrorCode { get; set; }

        public object AdditionalData { get; set; }

        public bool IsRootCause { get; set; }

        protected DmsBusinessException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
