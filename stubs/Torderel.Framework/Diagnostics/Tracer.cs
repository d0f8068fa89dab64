// Stand-in for the vendor framework's Diagnostics.Tracer: exception reports go to System.Diagnostics.Trace (nothing is sent anywhere).
using Torderel.Framework.Diagnostics.Exceptions;

namespace Torderel.Framework.Diagnostics
{
    public static class Tracer
    {
        public static void ForceDefaultExceptionTraceAndSend(ExceptionTraceAndSendInformation information)
        {
            System.Diagnostics.Trace.WriteLine($"[{information.Trigger}] {information.Exception}");
        }
    }
}
