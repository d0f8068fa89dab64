// Stand-in for the vendor framework's message manager call that shows a message object without an owner.
namespace Torderel.Framework.Messages
{
    public static class MessageManagerExtensions
    {
        public static MessageResult Show(this IMessageManager messageManager, IMessageObject message) => messageManager.Show(null, message);
    }
}
