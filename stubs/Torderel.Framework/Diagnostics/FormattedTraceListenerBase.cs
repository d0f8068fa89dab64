// Stand-in for the vendor framework's formatted trace listener: a trace listener with a key and a formatter.
namespace Torderel.Framework.Diagnostics
{
    using System.Diagnostics;

    public abstract class FormattedTraceListenerBase : TraceListener
    {
        protected FormattedTraceListenerBase(string key, string formatterRef, ITraceManager traceManager)
            : base(key)
        {
            this.Key = key;
            this.FormatterRef = formatterRef;
            this.TraceManager = traceManager;
        }

        public string Key { get; }

        public string FormatterRef { get; }

        public ITraceManager TraceManager { get; }

        public ITraceFormatter TraceFormatter { get; set; } = new TraceFormatter();
    }
}
