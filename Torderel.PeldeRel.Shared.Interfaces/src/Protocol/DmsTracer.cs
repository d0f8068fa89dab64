/*
 * Static tracing for COM callers (Torderel.PeldeRel.DmsTracer): InitializeTrace opens a trace for an application and
 * component and hands back its handle; the Trace* methods write a line of that severity, prefixed with the trace's
 * application and component, to the .NET trace listeners (System.Diagnostics.Trace). Without a handle they write into
 * the trace opened last. TerminateTrace closes one trace, or all of them when given no handle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static class DmsTracer
    {
        private static readonly object LockObject = new object();

        private static readonly Dictionary<Guid, string> Traces = new Dictionary<Guid, string>();

        private static Guid _lastHandle;

        public static Guid InitializeTrace(string applicationName, string componentId)
        {
            var handle = Guid.NewGuid();
            lock (LockObject)
            {
                Traces[handle] = string.Format("{0} [{1}]", applicationName, componentId);
                _lastHandle = handle;
            }

            return handle;
        }

        public static void TerminateTrace(Guid? traceHandle)
        {
            lock (LockObject)
            {
                if (traceHandle.HasValue)
                {
                    Traces.Remove(traceHandle.Value);
                }
                else
                {
                    Traces.Clear();
                }

                if (!Traces.ContainsKey(_lastHandle))
                {
                    _lastHandle = Guid.Empty;
                }
            }

            Trace.Flush();
        }

        public static void TraceError(Guid traceHandle, string text) => Trace.TraceError(Line(traceHandle, text));

        public static void TraceError(string text) => TraceError(_lastHandle, text);

        public static void TraceWarning(Guid traceHandle, string text) => Trace.TraceWarning(Line(traceHandle, text));

        public static void TraceWarning(string text) => TraceWarning(_lastHandle, text);

        public static void TraceInformation(Guid traceHandle, string text) => Trace.TraceInformation(Line(traceHandle, text));

        public static void TraceInformation(string text) => TraceInformation(_lastHandle, text);

        public static void TraceVerbose(Guid traceHandle, string text) => Trace.WriteLine(Line(traceHandle, text), "Verbose");

        public static void TraceVerbose(string text) => TraceVerbose(_lastHandle, text);

        private static string Line(Guid traceHandle, string text)
        {
            string source;
            lock (LockObject)
            {
                Traces.TryGetValue(traceHandle, out source);
            }

            return (source ?? "<no trace>") + ": " + text;
        }
    }
}
