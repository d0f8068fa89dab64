/*
 * Defines the tracing surface this scanning code relies on. It offers level and category checks
 * that callers can test before building costly messages, a disposable method-scope trace object
 * from TraceMethod that can carry a return value, and Write overloads for plain messages, format
 * strings and exceptions.
 */
using System;

namespace PeldeRel.Extensions.Scanning.Processing.Diagnostics
{
    public interface ITracerWrapper
    {
        bool IsTracingEnabled();

        bool ShouldTrace(Level level);

        bool ShouldTrace(Level level, string traceCategory);

        IMethodTrace TraceMethod(Level level, string traceCategory, object instance, params object[] parameters);

        void Write(Level level, string traceCategory, object message);

        void Write(Level level, string traceCategory, string format, params object[] arguments);

        void Write(Level level, string traceCategory, Exception exception);

        void Write(Level level, string traceCategory, Exception exception, object additionalMessage);

        void Write(Level level, string traceCategory, Exception exception, string format, params object[] arguments);
    }

    public interface IMethodTrace : IDisposable
    {
        bool HasReturnValue { get; set; }

        object ReturnValue { get; set; }
    }
}
