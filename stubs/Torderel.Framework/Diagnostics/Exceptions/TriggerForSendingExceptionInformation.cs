// Stand-in for the vendor framework's Diagnostics.Exceptions: why exception information is sent.
namespace Torderel.Framework.Diagnostics.Exceptions
{
    public enum TriggerForSendingExceptionInformation
    {
        CaughtException,

        // Sent at once (the migration engine).
        ImmediateSending,

        // Sent by the root work item (a program's own handler).
        RootWorkitem,
    }
}
