// Stand-in for the vendor framework's real-time trace event: an operation code with its values, written to the trace
// (see Tracer) in the category "RealTimeTracing"; a timed event writes its end and duration on Done (or Dispose).
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    using System;
    using System.Diagnostics;
    using System.Linq;

    public class TraceEvent : IDisposable
    {
        public const string Category = "RealTimeTracing";
        private readonly Stopwatch watch = Stopwatch.StartNew();
        private readonly object[] parameters;

        public TraceEvent(OPCode opCode, params object[] parameters)
        {
            this.OPCode = opCode;
            this.parameters = parameters ?? new object[0];
            Tracer.Write(Level.Verbose, Category, "{0} begin {1}", opCode, Values(this.parameters));
        }

        public OPCode OPCode { get; }

        public TraceState State { get; } = new TraceState();

        public static void Trace(OPCode opCode, params object[] parameters)
        {
            Tracer.Write(Level.Verbose, Category, "{0} {1}", opCode, Values(parameters));
        }

        public void Done()
        {
            this.Finish("done");
        }

        public void Dispose()
        {
            this.Finish(this.State.IsError ? "error" : "end");
        }

        protected void Write(string text)
        {
            Tracer.Write(Level.Verbose, Category, "{0} {1}", this.OPCode, text);
        }

        internal static string Values(object[] values)
        {
            if (values == null || values.Length == 0)
            {
                return string.Empty;
            }

            return string.Join(", ", values.Select(v => v is System.Collections.IEnumerable list && !(v is string) ? "[" + string.Join(",", list.Cast<object>()) + "]" : Convert.ToString(v)));
        }

        private void Finish(string state)
        {
            if (this.State.IsDone)
            {
                return;
            }

            this.State.IsDone = true;
            Tracer.Write(Level.Verbose, Category, "{0} {1} after {2} ms", this.OPCode, state, this.watch.ElapsedMilliseconds);
        }
    }
}
