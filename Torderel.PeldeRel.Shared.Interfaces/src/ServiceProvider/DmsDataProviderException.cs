/*
 * An error of a DMS data provider (the source systems the shared layer reads). It may carry the id of a message of the
 * framework's message catalogue, with its parameters: GetContainedMessageObject gives that message from the work item's
 * message manager, ShowMessage shows it. With throwException false, a missing manager or message gives null / nothing.
 */
using System;
using System.Runtime.Serialization;
using Torderel.Framework.Messages;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    /// <summary>
    /// The serialization constructor reads back MessageId and IsRootCause under the same nameof
    /// keys that GetObjectData writes, so a key renamed or added in one of the two must change in
    /// the other as well.
    /// </summary>
    [Serializable]
    public class DmsDataProviderException : DmsBaseException
    {
        public DmsDataProviderException()
        {
        }

        public DmsDataProviderException(string message)
            : base(message)
        {
        }

        public DmsDataProviderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// An empty or null messageId is allowed; GetContainedMessageObject then returns null and
        /// ShowMessage shows nothing. Called without parameters, messageParameters is an empty
        /// array, which leaves the catalogue message's own parameters in place (see the length
        /// check below).
        /// </summary>
        public DmsDataProviderException(string messageId, string message, bool isRootCause, params object[] messageParameters)
            : base(message)
        {
            this.MessageId = messageId;
            this.IsRootCause = isRootCause;
            this.MessageParameters = messageParameters;
        }

        protected DmsDataProviderException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.MessageId = info.GetString(nameof(this.MessageId));
            this.IsRootCause = info.GetBoolean(nameof(this.IsRootCause));
        }

        public string MessageId { get; }

        public bool IsRootCause { get; }

        public object[] MessageParameters { get; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(this.MessageId), this.MessageId);
            info.AddValue(nameof(this.IsRootCause), this.IsRootCause);
        }

        /// <summary>
        /// Returns null when MessageId is empty, when workItem is null, or when no manager or
        /// message is found. throwException goes to Services.Get and maps to
        /// MessageNotFoundBehaviour.Throw, or to ReturnNull when false.
        /// </summary>
        public IMessageObject GetContainedMessageObject(WorkItem workItem, bool throwException)
        {
            if (string.IsNullOrEmpty(this.MessageId))
            {
                return null;
            }

            // With a null work item the null-conditional skips Services entirely, so the result is
            // null whatever throwException says.
            var manager = workItem?.Services.Get<IMessageManager>(throwException);
            if (manager == null)
            {
                return null;
            }

            var message = manager.GetMessageObject(this.MessageId, throwException ? MessageNotFoundBehaviour.Throw : MessageNotFoundBehaviour.ReturnNull);
            // Parameters are overwritten only when at least one was given. For example, new
            // DmsDataProviderException("M1", "text", true) has a zero-length array, so the
            // catalogue message keeps the parameters it came with.
            if (message != null && this.MessageParameters != null && this.MessageParameters.Length > 0)
            {
                message.Parameters = this.MessageParameters;
            }

            return message;
        }

        /// <summary>
        /// A non-null message implies a non-null workItem (see the null-conditional above), so the
        /// second Services lookup never runs on a null work item.
        /// </summary>
        public void ShowMessage(WorkItem workItem, bool throwException)
        {
            var message = this.GetContainedMessageObject(workItem, throwException);
            if (message != null)
            {
                workItem.Services.Get<IMessageManager>(throwException)?.Show(workItem, message);
            }
        }
    }
}
