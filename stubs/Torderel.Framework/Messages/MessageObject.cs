// Stand-in for the vendor framework's message.
namespace Torderel.Framework.Messages
{
    using System;
    using System.Globalization;

    public class MessageObject : IMessageObject
    {
        public MessageObject(string messageId, string caption, string text)
        {
            this.MessageId = messageId;
            this.Caption = caption;
            this.Text = text;
        }

        public string MessageId { get; }

        public string Caption { get; }

        public string Text { get; }

        public object[] Parameters { get; set; } = new object[0];

        public void SetTextParams(object[] parameters) => this.Parameters = parameters;

        public MessageAnswerSet AnswerSet { get; set; }

        public string TextWithReplacedParameters
        {
            get
            {
                if (this.Parameters == null || this.Parameters.Length == 0)
                {
                    return this.Text;
                }

                try
                {
                    return string.Format(CultureInfo.CurrentCulture, this.Text, this.Parameters);
                }
                catch (FormatException)
                {
                    return this.Text;
                }
            }
        }

        public string FormattedTextWithReplacedParameters
            => string.IsNullOrEmpty(this.Caption) ? this.TextWithReplacedParameters : this.Caption + System.Environment.NewLine + this.TextWithReplacedParameters;

        public override string ToString() => this.MessageId + ": " + this.TextWithReplacedParameters;
    }
}
