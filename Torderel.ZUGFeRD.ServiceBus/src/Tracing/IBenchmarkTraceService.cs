/*
 * The benchmark tracing service of the ZUGFeRD plug-in: PrepareTrace hands out a ticket and DoTrace
 * writes the time since then; TraceScope does both around a block. BenchmarkTraceService implements it.
 */
using System;

namespace Torderel.ZUGFeRD.ServiceBus.Tracing
{
    public interface IBenchmarkTraceService
    {
        void PrepareGlobalTrace(string friendlyName);

        bool DoGlobalTrace(string friendlyName, string format, params object[] arguments);

        bool DoTrace(Guid ticket, string format, params object[] arguments);

        Guid PrepareTrace();

        IDisposable TraceScope(string format, params object[] arguments);

        string GetSnapShot();
    }
}
