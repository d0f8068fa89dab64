// Stand-in for the new DMS's message manager: hands each message on to the framework's message manager of the work
// item tree.
namespace PeldeRel.Base.Business.ServiceWrappers
{
    using Torderel.Framework.Messages;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    [Service(typeof(IDmsMessageManager))]
    public class DmsMessageManager : IDmsMessageManager
    {
        private readonly IMessageManager messages;

        public DmsMessageManager([ServiceDependency] IMessageManager messages)
        {
            this.messages = messages;
        }

        public IMessageObject GetMessageObject(string messageId) => this.messages.GetMessageObject(messageId);

        public IMessageObject GetMessageObject(string messageId, MessageNotFoundBehaviour notFoundBehaviour) => this.messages.GetMessageObject(messageId, notFoundBehaviour);

        public MessageResult Show(string messageId, params object[] parameters) => this.messages.Show(messageId, parameters);

        public MessageResult Show(WorkItem owner, string messageId, params object[] parameters) => this.messages.Show(owner, messageId, parameters);

        public MessageResult Show(WorkItem owner, IMessageObject message) => this.messages.Show(owner, message);

        public T Show<T>(string messageId, params object[] parameters) => this.messages.Show<T>(messageId, parameters);

        public T Show<T>(WorkItem owner, string messageId, params object[] parameters) => this.messages.Show<T>(owner, messageId, parameters);

        public T Show<T>(WorkItem owner, IMessageObject message) => this.messages.Show<T>(owner, message);
    }
}
