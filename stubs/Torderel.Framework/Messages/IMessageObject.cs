// Stand-in for the vendor framework's message: id, caption and text (with its {0}.. parameters) of a message.
namespace Torderel.Framework.Messages
{
    public interface IMessageObject
    {
        string MessageId { get; }

        string Caption { get; }

        string Text { get; }

        object[] Parameters { get; set; }

        string TextWithReplacedParameters { get; }

        /// <summary>Sets the parameters the text's placeholders take.</summary>
        void SetTextParams(object[] parameters);

        /// <summary>The message as shown: caption, a line break, the text with its parameters.</summary>
        string FormattedTextWithReplacedParameters { get; }

        MessageAnswerSet AnswerSet { get; set; }
    }
}
