/*
 * A failure to reach the Diva2 tax-document mailbox: the message id shown to the user (DKO…), the technical text, and
 * whether the user may simply try again. Written from its callers in 013.
 */
namespace PeldeRel.Dokumentekorb.Public
{
    using System;

    [Serializable]
    public class DivaAccessException : Exception
    {
        public DivaAccessException(string messageId, string message, bool retryPossible)
            : this(messageId, message, null, retryPossible)
        {
        }

        public DivaAccessException(string messageId, string message, Exception innerException, bool retryPossible)
            : base(message, innerException)
        {
            this.MessageId = messageId;
            this.RetryPossible = retryPossible;
        }

        public string MessageId { get; }

        public bool RetryPossible { get; }
    }
}
