// Stand-in for the vendor framework's message manager: shows the program's messages by id.
namespace Torderel.Framework.Messages
{
    using Torderel.Framework.WorkItemModel;

    public interface IMessageManager
    {
        IMessageObject GetMessageObject(string messageId);

        IMessageObject GetMessageObject(string messageId, MessageNotFoundBehaviour notFoundBehaviour);

        MessageResult Show(string messageId, params object[] parameters);

        MessageResult Show(WorkItem owner, string messageId, params object[] parameters);

        MessageResult Show(WorkItem owner, IMessageObject message);

        T Show<T>(string messageId, params object[] parameters);

        T Show<T>(WorkItem owner, string messageId, params object[] parameters);

        T Show<T>(WorkItem owner, IMessageObject message);
    }
}
