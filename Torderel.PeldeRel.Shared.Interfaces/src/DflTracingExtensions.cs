/*
 * Switches the framework's tracing on for the span of a DFL request (ActivateDflTracing) and back to what it was
 * before (ResetDflTracing), per trace manager.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    using System.Runtime.CompilerServices;
    using Torderel.Framework.Diagnostics;

    public static class DflTracingExtensions
    {
        private static readonly ConditionalWeakTable<ITraceManager, StrongBox<bool>> Before = new ConditionalWeakTable<ITraceManager, StrongBox<bool>>();

        public static void ActivateDflTracing(this ITraceManager traceManager)
        {
            if (traceManager == null)
            {
                return;
            }

            Before.Remove(traceManager);
            Before.Add(traceManager, new StrongBox<bool>(traceManager.TracingEnabled));
            traceManager.TracingEnabled = true;
        }

        public static void ResetDflTracing(this ITraceManager traceManager)
        {
            if (traceManager != null && Before.TryGetValue(traceManager, out var before))
            {
                traceManager.TracingEnabled = before.Value;
                Before.Remove(traceManager);
            }
        }
    }
}
