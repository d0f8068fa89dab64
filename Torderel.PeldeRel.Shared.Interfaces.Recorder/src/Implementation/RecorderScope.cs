/*
 * The scope DmsRecorder.RecordScope opens: one native scope object per active environment tracer, begun at once and
 * ended on Dispose; its information lines and return value go to the same tracers.
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.EnvironmentTracing;

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation
{
    /// <summary>
    /// Each tracer that DmsRecorder.ActiveTracers yields while the constructor runs gets one scope
    /// object here. Every later call goes only to those tracers, so a tracer that becomes active
    /// after the scope opens never sees it.
    /// </summary>
    internal sealed class RecorderScope : IRecorderScope
    {
        private readonly string _configuration;
        private readonly Reasons _reason;
        /// <summary>
        /// Pairs each tracer with the scope object it handed out, in the order ActiveTracers
        /// yielded them. RecordInformation, SetScopeReturnValue and Dispose all walk this list in
        /// that same order.
        /// </summary>
        private readonly List<KeyValuePair<IEnvironmentTraceAdapter, IDisposable>> _scopes =
            new List<KeyValuePair<IEnvironmentTraceAdapter, IDisposable>>();
        private bool _disposed;

        public RecorderScope(Reasons reason, string configuration, string text)
        {
            _reason = reason;
            _configuration = configuration;
            // The scope is begun in the constructor, so its entry is written as soon as
            // RecordScope creates the object, before the caller records anything inside it.
            foreach (var tracer in DmsRecorder.ActiveTracers)
            {
                // GetScopeObject must come before BeginScope because BeginScope is given that
                // object. The object may be null; Dispose checks for that before disposing it.
                var scopeObject = tracer.GetScopeObject(text, configuration, null);
                tracer.BeginScope(scopeObject, text, configuration, null);
                _scopes.Add(new KeyValuePair<IEnvironmentTraceAdapter, IDisposable>(tracer, scopeObject));
            }
        }

        public object ReturnValue { get; private set; }

        public void RecordInformation(string text, params object[] arguments)
        {
            // The reason prefix and the formatting are done once, not per tracer. Each tracer gets
            // the finished line as the argument of a fixed "{0}" pattern rather than as its own
            // pattern.
            string line = _reason + ": " + DmsRecorder.Format(text, arguments);
            foreach (var scope in _scopes)
            {
                scope.Key.Trace(RecordLevel.Info, _configuration, "{0}", line);
            }
        }

        public void SetScopeReturnValue(object returnValue)
        {
            // The value is stored even when no tracer is active. Calling this again overwrites
            // both the stored value and what each tracer was given.
            ReturnValue = returnValue;
            foreach (var scope in _scopes)
            {
                scope.Key.SetScopeReturnValue(scope.Value, returnValue);
            }
        }

        public void Dispose()
        {
            // The flag makes a second Dispose do nothing, so no tracer's scope is ended twice. It
            // is set before the loop, so if EndScope throws, a repeated Dispose will not end the
            // remaining scopes.
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            foreach (var scope in _scopes)
            {
                // EndScope gets the scope object while it is still undisposed. A null object is
                // still passed to EndScope but is not disposed.
                scope.Key.EndScope(scope.Value, _configuration, null);
                if (scope.Value != null)
                {
                    scope.Value.Dispose();
                }
            }
        }
    }
}
