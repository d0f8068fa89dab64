// Stand-in for the vendor framework's message manager: the answer to a message.
namespace Torderel.Framework.Messages
{
    public enum MessageResult
    {
        None,
        OK,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No,
        YES = Yes,
        TorderelYesButton = Yes,
    }
}
