// Stand-in for the vendor framework's trace manager service (the trace settings, see TraceManager).
namespace Torderel.Framework.Diagnostics
{
    public interface ITraceManager
    {
        bool TracingEnabled { get; set; }

        Level TraceLevel { get; set; }
    }
}
