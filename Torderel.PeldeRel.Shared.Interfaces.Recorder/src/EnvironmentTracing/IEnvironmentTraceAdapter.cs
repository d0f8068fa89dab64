/*
 * An environment's tracer: the recorder hands it each scope (a native scope object of its own making, begun and
 * ended), each line and each exception, with the configuration (the op code's category) they belong to.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.EnvironmentTracing
{
    public interface IEnvironmentTraceAdapter
    {
        IDisposable GetScopeObject(string text, string configuration, object traceInstance, params object[] arguments);

        void BeginScope(IDisposable nativeScopeObject, string text, string configuration, object[] parameters);

        void EndScope(IDisposable nativeScopeObject, string configuration, object[] parameters);

        void Trace(RecordLevel recordLevel, string configuration, string text, params object[] arguments);

        void Trace(RecordLevel recordLevel, string configuration, Exception exception);

        void SetScopeReturnValue(IDisposable nativeScopeObject, object resultValue);
    }
}
