/*
 * Business error type for the add-on components; its four constructors only pass their arguments
 * on to DmsBaseException.
 */
using System;
using System.Runtime.Serialization;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface;

[Serializable]
public class DmsAppComponentsBusinessException : DmsBaseException
{
        public DmsAppComponentsBusinessException()
        {
        }

        public DmsAppComponentsBusinessException(string message)
            : base(message)
        {
        }

        public DmsAppComponentsBusinessException(string message, Exception innerException)
            : base(message, innerException)
        {
        }


        /// <summary>
        /// Deserialization constructor that .NET Framework serialization calls to rebuild the
        /// exception, which a Serializable exception type needs.
        /// </summary>
        protected DmsAppComponentsBusinessException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
        
}
