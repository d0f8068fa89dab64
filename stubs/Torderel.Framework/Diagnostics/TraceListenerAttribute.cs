// Stand-in for the vendor framework: registers a trace listener class in the type catalog (under its full name) when
// its plug-in is loaded.
namespace Torderel.Framework.Diagnostics
{
    using System;
    using Torderel.Framework.Collections;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TraceListenerAttribute : TypeCatalogEntryAttribute
    {
        public TraceListenerAttribute(Type listenerType) : base(listenerType)
        {
        }
    }
}
