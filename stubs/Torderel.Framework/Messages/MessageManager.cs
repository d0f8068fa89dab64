// Stand-in for the vendor framework's message manager. A message's text is the resource string of its id (see
// IResourceDataManager), its caption the resource string "<id>_Caption" (else the program's name), its answers
// "<id>_Answers" (a MessageAnswerSet name, else OK); Show puts it up in a message box and gives the answer.
namespace Torderel.Framework.Messages
{
    using System;
    using System.Windows.Forms;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    internal sealed class MessageManager : IMessageManager
    {
        private readonly IResourceDataManager resources;

        [InjectionConstructor]
        public MessageManager([ServiceDependency] IResourceDataManager resources)
        {
            this.resources = resources;
        }

        public IMessageObject GetMessageObject(string messageId) => this.GetMessageObject(messageId, MessageNotFoundBehaviour.Throw);

        public IMessageObject GetMessageObject(string messageId, MessageNotFoundBehaviour notFoundBehaviour)
        {
            var text = this.resources.Get<string>(messageId);
            if (text == null)
            {
                if (notFoundBehaviour == MessageNotFoundBehaviour.ReturnNull)
                {
                    return null;
                }

                throw new FrameworkException("The message " + messageId + " is not defined.");
            }

            var answers = this.resources.Get<string>(messageId + "_Answers");
            return new MessageObject(messageId, this.resources.Get<string>(messageId + "_Caption") ?? Application.ProductName, text)
            {
                AnswerSet = answers != null && Enum.TryParse(answers, true, out MessageAnswerSet set) ? set : MessageAnswerSet.OK,
            };
        }

        public MessageResult Show(string messageId, params object[] parameters) => this.Show(null, messageId, parameters);

        public MessageResult Show(WorkItem owner, string messageId, params object[] parameters)
        {
            var message = this.GetMessageObject(messageId);
            message.Parameters = parameters ?? new object[0];
            return this.Show(owner, message);
        }

        public MessageResult Show(WorkItem owner, IMessageObject message)
        {
            Guard.ArgumentNotNull(message, nameof(message));
            var answer = MessageBox.Show(message.TextWithReplacedParameters, message.Caption, Buttons(message.AnswerSet));
            return ToResult(answer);
        }

        public T Show<T>(string messageId, params object[] parameters) => (T)(object)this.Show(messageId, parameters);

        public T Show<T>(WorkItem owner, string messageId, params object[] parameters) => (T)(object)this.Show(owner, messageId, parameters);

        public T Show<T>(WorkItem owner, IMessageObject message) => (T)(object)this.Show(owner, message);

        private static MessageBoxButtons Buttons(MessageAnswerSet answerSet)
        {
            switch (answerSet)
            {
                case MessageAnswerSet.OKCANCEL: return MessageBoxButtons.OKCancel;
                case MessageAnswerSet.YESNO: return MessageBoxButtons.YesNo;
                case MessageAnswerSet.YESNOCANCEL: return MessageBoxButtons.YesNoCancel;
                case MessageAnswerSet.RETRYCANCEL: return MessageBoxButtons.RetryCancel;
                case MessageAnswerSet.ABORTRETRYIGNORE: return MessageBoxButtons.AbortRetryIgnore;
                default: return MessageBoxButtons.OK;
            }
        }

        private static MessageResult ToResult(DialogResult answer)
        {
            switch (answer)
            {
                case DialogResult.OK: return MessageResult.OK;
                case DialogResult.Cancel: return MessageResult.Cancel;
                case DialogResult.Abort: return MessageResult.Abort;
                case DialogResult.Retry: return MessageResult.Retry;
                case DialogResult.Ignore: return MessageResult.Ignore;
                case DialogResult.Yes: return MessageResult.Yes;
                case DialogResult.No: return MessageResult.No;
                default: return MessageResult.None;
            }
        }
    }
}
