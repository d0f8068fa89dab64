// Stand-in for the vendor framework's message manager: the answers a message offers.
namespace Torderel.Framework.Messages
{
    public enum MessageAnswerSet
    {
        OK,
        OKCANCEL,
        YESNO,
        YESNOCANCEL,
        RETRYCANCEL,
        ABORTRETRYIGNORE,
    }
}
