/*
 * An error of the DMS infrastructure (protocol, service provider, plug-ins, native objects).
 */
using System;
using System.Runtime.Serialization;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    /// <summary>
    /// The class carries no state of its own, so the base serialization constructor is enough. A
    /// property added here would also need a GetObjectData override and a matching read in that
    /// constructor.
    /// </summary>
    [Serializable]
    public class DmsInfrastructureException : Exception
    {
        public DmsInfrastructureException()
        {
        }

        public DmsInfrastructureException(string message)
            : base(message)
        {
        }

        public DmsInfrastructureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected DmsInfrastructureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
