// Stand-in for the vendor framework's RealTimeTracing: a single trace event, written to System.Diagnostics.Trace.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public static class TraceEvent
    {
        public static void Trace(OPCode opCode, string text)
        {
            System.Diagnostics.Trace.WriteLine($"[{opCode}] {text}");
        }
    }
}
