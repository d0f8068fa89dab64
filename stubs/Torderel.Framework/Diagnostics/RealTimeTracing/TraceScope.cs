// Stand-in for the framework's real-time tracing scope: a trace event for a block of code.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public class TraceScope : TraceEvent
    {
        public TraceScope(OPCode opCode, string parameters, params int[] sensitiveParameters)
            : base(opCode, parameters)
        {
        }
    }
}
