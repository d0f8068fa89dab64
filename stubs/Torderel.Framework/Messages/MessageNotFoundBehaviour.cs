// Stand-in for the vendor framework's message manager: what GetMessageObject does for an unknown message id.
namespace Torderel.Framework.Messages
{
    public enum MessageNotFoundBehaviour
    {
        Throw,
        ReturnNull,
    }
}
