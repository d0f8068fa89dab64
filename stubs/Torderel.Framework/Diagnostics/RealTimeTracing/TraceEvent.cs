// Stand-in for the framework's real-time tracing event: an op code with its parameters; Done records the duration
// (as a verbose trace line in the "RealTimeTracing" category), disposing without Done records it as aborted.
using System;
using System.Diagnostics;

namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public class TraceEvent : IDisposable
    {
        public const string Category = "RealTimeTracing";

        private readonly OPCode opCode;
        private readonly object[] parameters;
        private readonly Stopwatch watch = Stopwatch.StartNew();
        private bool finished;

        public TraceEvent(OPCode opCode, params object[] parameters)
        {
            this.opCode = opCode;
            this.parameters = parameters ?? new object[0];
        }

        public static void Trace(OPCode opCode, params object[] parameters)
        {
            Tracer.Write(Level.Verbose, Category, "{0} {1}", opCode, string.Join(", ", parameters ?? new object[0]));
        }

        public void Done()
        {
            Finish("done");
        }

        public void Dispose()
        {
            Finish("aborted");
        }

        private void Finish(string state)
        {
            if (finished)
            {
                return;
            }
            finished = true;
            Tracer.Write(Level.Verbose, Category, "{0} ({1}) {2} after {3} ms", opCode, string.Join(", ", parameters), state, watch.ElapsedMilliseconds);
        }
    }
}
