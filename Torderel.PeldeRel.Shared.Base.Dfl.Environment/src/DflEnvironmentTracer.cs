/*
 * Forwards recorder scopes, messages and exceptions to the framework Tracer. GetScopeObject opens
 * a framework method trace, and BeginScope and EndScope then write ENTER and EXIT lines for it.
 * They name the method from the first parameter or, failing that, from the nearest stack frame
 * outside the recording subsystem. The name found at BeginScope is kept per scope object for the
 * matching EndScope, so nested or concurrent scopes keep their own names.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.EnvironmentTracing;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.Diagnostics;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Torderel.PeldeRel.Shared.Base.Dfl.Environment.Adapter
{
    internal sealed class DflEnvironmentTracer : IEnvironmentTraceAdapter
    {
        /// <summary>
        /// Namespaces whose frames FindExternalCallerMethod skips; they are matched exactly against
        /// the declaring type's namespace, so sub-namespaces are not skipped.
        /// </summary>
        private static readonly string[] RecordingSubsystemNamespaces = {
                                                                            "Torderel.PeldeRel.Shared.Base.Dfl.Environment.Adapter",
                                                                            "Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation",
                                                                            "Torderel.PeldeRel.Shared.Interfaces.Recorder.EnvironmentTracing"
                                                                        };
        /// <summary>
        /// Written only by BeginScope when it had to walk the stack; EndScope reads it when its own
        /// parameters carry no name and no name is kept for the scope object.
        /// </summary>
        private string ScopeMethodName { get; set; }

        private readonly ConditionalWeakTable<IDisposable, string> scopeMethodNames = new ConditionalWeakTable<IDisposable, string>();
        public IDisposable GetScopeObject(string text, string configuration, object traceInstance, params object[] arguments)
        {
            // The text argument is not passed on; the returned object is what later BeginScope,
            // EndScope and SetScopeReturnValue calls receive.
            return Tracer.TraceMethod(configuration, traceInstance, arguments);
        }

        public void BeginScope(IDisposable nativeScopeObject, string text, string configuration, object[] parameters)
        {
            // Scope objects that are not IMethodTrace produce no ENTER line.
            if (!(nativeScopeObject is IMethodTrace))
            {
                return;
            }
            string callerMethodName = null;

            if (parameters != null &&
                parameters.Length > 0)
            {
                callerMethodName = parameters[0] as string;
            }

            // A null, empty or non-string first parameter falls back to the stack walk; a supplied
            // name is not stored, so EndScope needs it again in its own parameters.
            if (string.IsNullOrEmpty(callerMethodName))
            {
                callerMethodName = FindExternalCallerMethod();
                ScopeMethodName = callerMethodName;
                scopeMethodNames.Remove(nativeScopeObject);
                if (callerMethodName != null)
                {
                    scopeMethodNames.Add(nativeScopeObject, callerMethodName);
                }
            }

            // If the stack walk found nothing, no ENTER line is written.
            if (!string.IsNullOrEmpty(callerMethodName))
            {
                Tracer.Information(configuration, ">> ENTER " + callerMethodName);
            }
        }

        public void EndScope(IDisposable nativeScopeObject, string configuration, object[] parameters)
        {
            if (!(nativeScopeObject is IMethodTrace))
            {
                return;
            }
            string callerMethodName = null;

            if (parameters != null && parameters.Length > 0)
            {
                callerMethodName = parameters[0] as string;
            }

            if (string.IsNullOrEmpty(callerMethodName))
            {
                // Uses the name kept for this scope object; otherwise the last walked name, or null
                // if no walk has happened yet.
                if (!scopeMethodNames.TryGetValue(nativeScopeObject, out callerMethodName))
                {
                    callerMethodName = ScopeMethodName;
                }
            }

            if (!string.IsNullOrEmpty(callerMethodName))
            {
                var trace = (IMethodTrace)nativeScopeObject;
                // A return value set through SetScopeReturnValue is shown in the EXIT line, e.g.
                // Order.Save returning 5 gives >> EXIT: Order.Save("5").
                if (trace.HasReturnValue)
                {
                    Tracer.Information(configuration, string.Format(">> EXIT: {0}(\"{1}\")", callerMethodName, trace.ReturnValue));
                }
                else
                {
                    Tracer.Information(configuration, ">> EXIT " + callerMethodName);
                }
            }
        }

        public void Trace(RecordLevel recordLevel, string configuration, string text, params object[] arguments)
        {
            // Levels other than Error, Info and Warning are dropped silently.
            switch (recordLevel)
            {
                case RecordLevel.Error:
                    Tracer.Error(configuration, text, arguments);
                    break;

                case RecordLevel.Info:
                    Tracer.Information(configuration, text, arguments);
                    break;

                case RecordLevel.Warning:
                    Tracer.Warning(configuration, text, arguments);
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Same level mapping as the text overload, passing the exception itself.
        /// </summary>
        public void Trace(RecordLevel recordLevel, string configuration, Exception exception)
        {
            switch (recordLevel)
            {
                case RecordLevel.Error:
                    Tracer.Error(configuration, exception);
                    break;

                case RecordLevel.Info:
                    Tracer.Information(configuration, exception);
                    break;

                case RecordLevel.Warning:
                    Tracer.Warning(configuration, exception);
                    break;

                default:
                    return;
            }
        }
        public void SetScopeReturnValue(IDisposable nativeScopeObject, object resultValue)
        {
            IMethodTrace methodTrace = nativeScopeObject as IMethodTrace;
            if (methodTrace != null)
            {
                Tracer.SetMethodReturnValue(methodTrace, resultValue);
            }
        }

        /// <summary>
        /// Returns Type.Method of the first stack frame, starting with this method, whose declaring
        /// type lies outside RecordingSubsystemNamespaces; frames with no declaring type are
        /// skipped, and null is returned if none qualifies.
        /// </summary>
        private string FindExternalCallerMethod()
        {
            string callerMethodName = null;

            try
            {
                var trace = new StackTrace();
                var frames = trace.GetFrames();
                if (frames != null &&
                    frames.Length > 0)
                {
                    for (int frameIndex = 0; frameIndex < frames.Length; frameIndex++)
                    {
                        MethodBase method = frames[frameIndex].GetMethod();
                        Type type = method.DeclaringType;
                        if (type != null &&
                            Array.IndexOf(RecordingSubsystemNamespaces, type.Namespace) < 0)
                        {
                            // Uses the short type name, so same-named types in different
                            // namespaces look alike.
                            callerMethodName = string.Format(CultureInfo.CurrentCulture, "{0}.{1}", type.Name, method.Name);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Other exceptions from the stack walk leave the name null.
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
            }

            return callerMethodName;
        }        
    }
}
