/*
 * Workflow exception with no members of its own: each constructor only forwards to the matching
 * DmsBaseException constructor, so the message, inner exception and serialized state are all kept
 * by the base class.
 */
using System;
using System.Runtime.Serialization;

using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions
{
    /// <summary>
    /// Diese Klasse stellt das generische <see cref="Exception"/> in der AppComponents-Schicht dar.
    /// </summary>
    [Serializable]
    public class DmsAppComponentsWorkflowException : DmsBaseException
    {
        public DmsAppComponentsWorkflowException()
        {
        }

        public DmsAppComponentsWorkflowException(string message)
            : base(message)
        {
        }

        public DmsAppComponentsWorkflowException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the serializer rebuild this [Serializable] exception when it is deserialized; only
        /// state held by the base class is restored.
        /// </summary>
        protected DmsAppComponentsWorkflowException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
