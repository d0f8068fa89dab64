// Stand-in for the vendor framework's mark of a trace listener type that trace configuration can declare.
namespace Torderel.Framework.Diagnostics
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TraceListenerAttribute : Attribute
    {
        public TraceListenerAttribute(Type listenerType)
        {
            this.ListenerType = listenerType;
        }

        public Type ListenerType { get; }
    }
}
