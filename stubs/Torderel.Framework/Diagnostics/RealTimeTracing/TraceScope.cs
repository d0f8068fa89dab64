// Stand-in for the framework's real-time tracing scope: a trace event for a block of code; ExtraTrace adds a line to it.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public class TraceScope : TraceEvent
    {
        private readonly OPCode opCode;

        public TraceScope(OPCode opCode, string text, params int[] sensitiveParameters)
            : base(opCode, text)
        {
            this.opCode = opCode;
        }

        public void ExtraTrace(string text)
        {
            Trace(opCode, text);
        }
    }
}
