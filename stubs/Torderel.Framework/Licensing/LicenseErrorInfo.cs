// Stand-in for the vendor framework's licensing: why a licence was not allocated.
namespace Torderel.Framework.Licensing
{
    using Torderel.Framework.Messages;

    public sealed class LicenseErrorInfo
    {
        public LicenseErrorInfo(string messageId, string text)
        {
            this.MessageId = messageId;
            this.Text = text;
        }

        public string MessageId { get; }

        public string Text { get; }

        /// <summary>The program's message of the id where it has one, else a message of the text.</summary>
        public IMessageObject ToMessageObject(IMessageManager messageManager)
            => messageManager?.GetMessageObject(this.MessageId, MessageNotFoundBehaviour.ReturnNull) ?? new MessageObject(this.MessageId, "Licence", this.Text);
    }
}
