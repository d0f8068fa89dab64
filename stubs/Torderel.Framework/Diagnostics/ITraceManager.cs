// Stand-in for the vendor framework's trace manager service: trace settings and the trace listeners by key.
namespace Torderel.Framework.Diagnostics
{
    using System.Diagnostics;

    public interface ITraceManager
    {
        bool TracingEnabled { get; set; }

        Level TraceLevel { get; set; }

        bool TryGetTraceCategory(string name, out string category);

        bool IsTraced(Level level);

        void AddTraceListener(string key, TraceListener listener);

        void RemoveTraceListener(string key);

        bool TryGetTraceListener(string key, out TraceListener listener);
    }
}
