// Stand-in for the vendor framework's formatted trace listener that writes through another writer.
namespace Torderel.Framework.Diagnostics
{
    public abstract class FormattedTraceListenerWrapperBase : FormattedTraceListenerBase
    {
        protected FormattedTraceListenerWrapperBase(string key, string formatterRef, ITraceManager traceManager)
            : base(key, formatterRef, traceManager)
        {
        }
    }
}
