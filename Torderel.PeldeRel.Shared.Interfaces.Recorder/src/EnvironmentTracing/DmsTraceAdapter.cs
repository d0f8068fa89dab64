/*
 * The recorder's own environment (RecorderEnvironment.Dms): writes scopes, lines and exceptions through the framework
 * tracer, scopes as ">> ENTER"/">> EXIT" lines with their text, return value and duration.
 */
using System;
using System.Diagnostics;
using Torderel.Framework.Diagnostics;

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.EnvironmentTracing
{
    /// <summary>
    /// DmsRecorder creates one instance of this adapter for RecorderEnvironment.Dms and sends
    /// scopes and lines to it whenever that environment is switched on.
    /// </summary>
    internal sealed class DmsTraceAdapter : IEnvironmentTraceAdapter
    {
        /// <summary>
        /// The stopwatch starts when GetScopeObject creates the object, not when BeginScope runs.
        /// The duration printed at EndScope therefore covers everything from creation onward.
        /// </summary>
        private sealed class ScopeObject : IDisposable
        {
            public readonly Stopwatch Watch = Stopwatch.StartNew();
            public string Text;
            public bool HasReturnValue;
            public object ReturnValue;

            public void Dispose()
            {
                Watch.Stop();
            }
        }

        public IDisposable GetScopeObject(string text, string configuration, object traceInstance, params object[] arguments)
        {
            // The scope text is formatted once here and reused for both the ENTER and the EXIT
            // line.
            return new ScopeObject { Text = Implementation.DmsRecorder.Format(text, arguments) };
        }

        public void BeginScope(IDisposable nativeScopeObject, string text, string configuration, object[] parameters)
        {
            // The scope object has to be one created by GetScopeObject. Any other IDisposable
            // makes this cast throw InvalidCastException.
            var scope = (ScopeObject)nativeScopeObject;
            Tracer.Verbose(configuration, ">> ENTER {0}", scope.Text);
        }

        public void EndScope(IDisposable nativeScopeObject, string configuration, object[] parameters)
        {
            var scope = (ScopeObject)nativeScopeObject;
            // The flag is set only by SetScopeReturnValue, so a null return value still prints as
            // = "". For example: >> EXIT Foo.Bar = "42" (15 ms).
            if (scope.HasReturnValue)
            {
                Tracer.Verbose(configuration, ">> EXIT {0} = \"{1}\" ({2} ms)", scope.Text, scope.ReturnValue, scope.Watch.ElapsedMilliseconds);
            }
            else
            {
                Tracer.Verbose(configuration, ">> EXIT {0} ({1} ms)", scope.Text, scope.Watch.ElapsedMilliseconds);
            }
        }

        public void Trace(RecordLevel recordLevel, string configuration, string text, params object[] arguments)
        {
            // DmsRecorder passes "{0}" with a line it has already formatted. That way braces
            // inside the recorded text are not parsed again by the tracer.
            Tracer.Write(ToLevel(recordLevel), configuration, text, arguments);
        }

        public void Trace(RecordLevel recordLevel, string configuration, Exception exception)
        {
            // The exception is written through "{0}", so its ToString text is what appears in the
            // trace.
            Tracer.Write(ToLevel(recordLevel), configuration, "{0}", exception);
        }

        public void SetScopeReturnValue(IDisposable nativeScopeObject, object resultValue)
        {
            var scope = (ScopeObject)nativeScopeObject;
            scope.HasReturnValue = true;
            scope.ReturnValue = resultValue;
        }

        /// <summary>
        /// RecordLevel.None and RecordLevel.Verbose both fall through to Level.Verbose.
        /// </summary>
        private static Level ToLevel(RecordLevel recordLevel)
        {
            switch (recordLevel)
            {
                case RecordLevel.Error:
                    return Level.Error;
                case RecordLevel.Warning:
                    return Level.Warning;
                case RecordLevel.Info:
                    return Level.Information;
                default:
                    return Level.Verbose;
            }
        }
    }
}
