// Stand-in for the vendor framework's base of configured trace listeners: a System.Diagnostics trace listener with the
// key it is declared under, the formatter it names and the trace manager.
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
    }
}
