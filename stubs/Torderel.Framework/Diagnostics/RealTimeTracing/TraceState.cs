// Stand-in for the vendor framework's real-time tracing: the state of a trace scope.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public class TraceState
    {
        public bool IsError { get; internal set; }

        public bool IsDone { get; internal set; }
    }
}
