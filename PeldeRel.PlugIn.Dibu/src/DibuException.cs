/*
 * Defines the exception that plug-ins throw when something fails. It can carry a plain message or
 * an IMessageObject whose formatted text becomes the base message. The message object is kept in a
 * private field that ShowMessage checks first. If the object is there and the work item offers a
 * message manager, the manager shows it; in every other case the exception goes to ExceptionInfo.
 * Serialization writes only base exception state, so a deserialized instance has no message
 * object.
 */
namespace PeldeRel.PlugIn.Dibu
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using PeldeRel.Base.Business.ServiceWrappers;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Messages;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>An exception class which is thrown by a PlugIn if something fails.</summary>
    [Serializable]
    public sealed class DibuException : Exception
    {
        /// <summary>Holds additional message information.</summary>
        private readonly IMessageObject messageObject;

        /// <summary>Initializes a new instance of the <see cref="DibuException"/> class.</summary>
        public DibuException()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="DibuException"/> class with a specified error message.</summary>
        /// <param name="message">The message that describes the error.</param>
        public DibuException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DibuException"/> class
        /// with a specified error message and a reference to the inner exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">
        /// The inner exception. This parameter turning into the innerexception of the instance that constructed.
        /// </param>
        public DibuException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DibuException"/> class
        /// with a specified messageObject and a reference to the inner exception.
        /// </summary>
        /// <param name="messageObject">MessageObject of the error message.</param>
        /// <param name="innerException">
        /// The inner exception. This parameter turning into the innerexception of the instance that constructed.
        /// </param>
        public DibuException(IMessageObject messageObject, Exception innerException)
            : base(messageObject != null ? messageObject.FormattedTextWithReplacedParameters : string.Empty, innerException)
        {
            // With a null messageObject the base message is the empty string, and ShowMessage
            // later takes the branch that shows the inner exception or this one.
            this.messageObject = messageObject;
        }

        /// <summary>Initializes a new instance of the <see cref="DibuException"/> class.</summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">the streaming context.</param>
        private DibuException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="SerializationInfo"/> with information
        /// about the exception.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object
        /// data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about
        /// the source or destination.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Null info is rejected here, before any base serialization work runs.
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // Only base state is written and the serialization constructor reads only base state,
            // so messageObject comes back null after a round trip.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Shows this exception or if available the contained meesage object.
        /// </summary>
        /// <param name="workItem">WorkItem instance used to show the exception, may be <c>null.</c></param>
        public void ShowMessage(UIWorkItem workItem)
        {
            // With no work item there are no services to look up, so the exception itself goes to
            // ExceptionInfo, even when a message object is set.
            if (workItem == null)
            {
                ExceptionInfo.ShowException(string.Empty, this);
            }
            else if (this.messageObject != null)
            {
                // The lookup may yield null, which the next line checks before the manager is
                // used.
                var messageManager = workItem.Services.Get<IDmsMessageManager>(false);
                if (messageManager != null)
                {
                    messageManager.Show(workItem, this.messageObject);
                }
                else
                {
                    // With no message manager registered, the whole exception is shown through the
                    // work item rather than the message object alone.
                    ExceptionInfo.ShowException(workItem, this, null);
                }
            }
            else
            {
                // When there is no message object, the inner exception is shown if there is one.
                // For example, new DibuException("x", ioEx) shows ioEx, while new
                // DibuException("x") shows itself.
                ExceptionInfo.ShowException(workItem, this.InnerException ?? this, null);
            }
        }
    }
}
