/*
 * Routes all diagnostic output of the scanning code through one optional, process-wide
 * ITracerWrapper held in a static property. Every write overload checks that wrapper and passes
 * level, category, exception and message on unchanged. When no wrapper is set, writes are dropped
 * silently, ShouldTrace and IsTracingEnabled answer false, and TraceMethod hands back a
 * DummyMethodTrace instead of null. ScanGdPicture.EnableTracing sets the wrapper, so nothing is
 * traced before that call or after it is given null. The overloads differ only by a fixed level
 * (Critical, Error, Information, Verbose, Warning), or by a level chosen by the caller in Write.
 */
using System;

namespace PeldeRel.Extensions.Scanning.Processing.Diagnostics
{
    /// <summary>
    /// Diagnostic Tracer.
    /// </summary>
    public static class Tracer
    {
        /// <summary>
        /// Gets or sets the external tracer wrapper.
        /// </summary>
        /// <value>The external tracer wrapper.</value>
        public static ITracerWrapper ExternalTracerWrapper { get; set; }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        public static void Critical(string traceCategory, object message)
        {
            // Writes a ready-made message object at Critical level, and discards it without error
            // when no wrapper is installed. A lone string argument binds to the format overload
            // below instead, because string converts better than object; cast it to object to
            // reach this one.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Critical, traceCategory, message);
            }
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="arguments">
        /// The arguments.
        /// </param>
        public static void Critical(string traceCategory, string format, params object[] arguments)
        {
            // Format and arguments go to the wrapper unformatted, so any string building happens
            // there and is skipped entirely when no wrapper is set. A call with only a string
            // lands here with an empty argument array.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Critical, traceCategory, format, arguments);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        public static void Critical(string traceCategory, Exception exception)
        {
            // An Exception argument picks this overload over the object one, since Exception is
            // the closer match. The exception object itself is passed on, not its message text.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Critical, traceCategory, exception);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="additionalMessage">
        /// The additional message.
        /// </param>
        public static void Critical(string traceCategory, Exception exception, object additionalMessage)
        {
            // Pairs the exception with extra context. A string in that slot binds to the
            // exception-plus-format overload instead, so this one is reached only with a
            // non-string object or an explicit cast to object.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Critical, traceCategory, exception, additionalMessage);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="arguments">
        /// The arguments.
        /// </param>
        public static void Critical(string traceCategory, Exception exception, string format, params object[] arguments)
        {
            // Passes an exception plus format and arguments on unformatted at Critical level. An
            // exception followed by a single string arrives here with an empty argument array.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Critical, traceCategory, exception, format, arguments);
            }
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        public static void Error(string traceCategory, object message)
        {
            // Same forwarding as the Critical overloads but tagged Error. Only the wrapper decides
            // whether this level is written; this method never filters by level itself.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Error, traceCategory, message);
            }
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public static void Error(string traceCategory, string format, params object[] parameters)
        {
            // Error-level format write. The parameter array is empty whenever a caller passes only
            // a string.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Error, traceCategory, format, parameters);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        public static void Error(string traceCategory, Exception exception)
        {
            // DetermineBeginCounter uses this to record a failed directory scan before it
            // rethrows; only the exception is passed, with no extra text.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Error, traceCategory, exception);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="additionalMessage">
        /// The additional message.
        /// </param>
        public static void Error(string traceCategory, Exception exception, object additionalMessage)
        {
            // Error-level exception with an extra object message. A plain string as the third
            // argument skips this overload in favour of the format one.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Error, traceCategory, exception, additionalMessage);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public static void Error(string traceCategory, Exception exception, string format, params object[] parameters)
        {
            // ScanGdPicture.GetSources reaches this overload when a TWAIN or WIA source query
            // fails. The joined text, including the exception's own message, arrives as the format
            // string with an empty parameter array.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Error, traceCategory, exception, format, parameters);
            }
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        public static void Information(string traceCategory, object message)
        {
            // Information is also the level TraceMethod uses by default. This plain-message
            // overload forwards only when a wrapper exists.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Information, traceCategory, message);
            }
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="arguments">
        /// The arguments.
        /// </param>
        public static void Information(string traceCategory, string format, params object[] arguments)
        {
            // Format and arguments are handed over as given. With no wrapper, the caller still
            // builds the params array, but nothing uses it.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Information, traceCategory, format, arguments);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        public static void Information(string traceCategory, Exception exception)
        {
            // The exception is passed through as an object, so its stack trace and inner
            // exceptions stay available to the wrapper.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Information, traceCategory, exception);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="additionalMessage">
        /// The additional message.
        /// </param>
        public static void Information(string traceCategory, Exception exception, object additionalMessage)
        {
            // Information-level exception with an additional object message. A lone string in that
            // position binds to the next overload instead.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Information, traceCategory, exception, additionalMessage);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="arguments">
        /// The arguments.
        /// </param>
        public static void Information(
            string traceCategory,
            Exception exception,
            string format,
            params object[] arguments)
        {
            // Same shape as the Critical, Error, Verbose and Warning variants; only the fixed
            // level passed on differs.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Information, traceCategory, exception, format, arguments);
            }
        }

        /// <summary>
        /// Determines whether [is tracing enabled].
        /// </summary>
        /// <returns>
        ///     <c>true</c> if [is tracing enabled]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsTracingEnabled()
        {
            // Both checks are needed: without a wrapper the answer is false instead of a
            // NullReferenceException, and with one the wrapper's own switch decides.
            return ExternalTracerWrapper != null && ExternalTracerWrapper.IsTracingEnabled();
        }

        /// <summary>
        /// Determines whether [should trace] [the specified level].
        /// </summary>
        /// <param name="level">The level.</param>
        /// <returns>
        ///     <c>true</c> if [should trace] [the specified level]; otherwise, <c>false</c>.
        /// </returns>
        public static bool ShouldTrace(Level level)
        {
            // Lets callers skip building costly messages. The answer is false whenever no wrapper
            // is installed, and otherwise whatever the wrapper reports for this level.
            return ExternalTracerWrapper != null && ExternalTracerWrapper.ShouldTrace(level);
        }

        /// <summary>
        /// Shoulds the trace.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="traceCategory">The trace category.</param>
        /// <returns></returns>
        public static bool ShouldTrace(Level level, string traceCategory)
        {
            // Category-aware form of the level check. Short-circuit evaluation keeps the wrapper
            // from being touched when it is null.
            return ExternalTracerWrapper != null && ExternalTracerWrapper.ShouldTrace(level, traceCategory);
        }

        /// <summary>
        /// Traces the method.
        /// </summary>
        /// <param name="traceCategory">The trace category.</param>
        /// <param name="instance">The instance.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public static IMethodTrace TraceMethod(string traceCategory, object instance, params object[] parameters)
        {
            // Always returns a usable IMethodTrace, never null, so a caller can wrap a method body
            // in a using block and set a return value whether or not tracing is on.
            if (ExternalTracerWrapper != null)
            {
                // This overload fixes the level at Information. Instance and parameters are passed
                // through for the wrapper to record.
                return ExternalTracerWrapper.TraceMethod(Level.Information, traceCategory, instance, parameters);
            }

            // The fallback only stores a return value and resets it on Dispose, so it has no
            // effect beyond the caller's own object.
            return new DummyMethodTrace();
        }

        /// <summary>
        /// Traces the method.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="traceCategory">The trace category.</param>
        /// <param name="instance">The instance.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public static IMethodTrace TraceMethod(
            Level level,
            string traceCategory,
            object instance,
            params object[] parameters)
        {
            // Same as the overload above, but with the level chosen by the caller.
            if (ExternalTracerWrapper != null)
            {
                return ExternalTracerWrapper.TraceMethod(level, traceCategory, instance, parameters);
            }

            // A new dummy is made for each call, so nothing is shared between callers while
            // tracing is off.
            return new DummyMethodTrace();
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        public static void Verbose(string traceCategory, object message)
        {
            // Verbose is the level the shown scanning code uses for its enter and exit markers.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Verbose, traceCategory, message);
            }
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="arguments">
        /// The arguments.
        /// </param>
        public static void Verbose(string traceCategory, string format, params object[] arguments)
        {
            // All Verbose calls in the shown code land in this overload, some with an explicit
            // empty array and some with only a string. The wrapper receives their text as a format
            // string.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Verbose, traceCategory, format, arguments);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        public static void Verbose(string traceCategory, Exception exception)
        {
            // Verbose-level exception write; it passes the exception object on without reading its
            // message.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Verbose, traceCategory, exception);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="additionalMessage">
        /// The additional message.
        /// </param>
        public static void Verbose(string traceCategory, Exception exception, object additionalMessage)
        {
            // Verbose exception plus an object message. Strings bind to the format overload below.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Verbose, traceCategory, exception, additionalMessage);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="arguments">
        /// The arguments.
        /// </param>
        public static void Verbose(string traceCategory, Exception exception, string format, params object[] arguments)
        {
            // Verbose exception with format and arguments, passed on unformatted.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Verbose, traceCategory, exception, format, arguments);
            }
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        public static void Warning(string traceCategory, object message)
        {
            // Warning-level plain message, dropped silently while ExternalTracerWrapper is null.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Warning, traceCategory, message);
            }
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public static void Warning(string traceCategory, string format, params object[] parameters)
        {
            // The parameters array is passed on as it is, including when it is empty, or null if a
            // caller passes null explicitly.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Warning, traceCategory, format, parameters);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        public static void Warning(string traceCategory, Exception exception)
        {
            // Warning-level exception alone, with no extra text.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Warning, traceCategory, exception);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="additionalMessage">
        /// The additional message.
        /// </param>
        public static void Warning(string traceCategory, Exception exception, object additionalMessage)
        {
            // Warning-level exception with an extra object message.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Warning, traceCategory, exception, additionalMessage);
            }
        }

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="traceCategory">
        /// The trace category.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public static void Warning(
            string traceCategory,
            Exception exception,
            string format,
            params object[] parameters)
        {
            // Warning-level exception with format and parameters, passed on without formatting.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(Level.Warning, traceCategory, exception, format, parameters);
            }
        }

        /// <summary>
        /// Sets the method return value.
        /// </summary>
        /// <param name="methodTrace">The method trace.</param>
        /// <param name="returnValue">The return value.</param>
        public static void SetMethodReturnValue(IMethodTrace methodTrace, object returnValue)
        {
            // Accepts a null trace, so callers need no check. On a DummyMethodTrace, setting
            // ReturnValue also sets its HasReturnValue flag.
            if (methodTrace != null)
            {
                methodTrace.ReturnValue = returnValue;
            }
        }

        /// <summary>
        /// Writes the specified level.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="traceCategory">The trace category.</param>
        /// <param name="message">The message.</param>
        public static void Write(Level level, string traceCategory, object message)
        {
            // The Write overloads take the level as a parameter instead of fixing it, so one call
            // site can choose the level at run time. The Level value reaches the wrapper
            // untouched.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(level, traceCategory, message);
            }
        }

        /// <summary>
        /// Writes the specified level.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="traceCategory">The trace category.</param>
        /// <param name="format">The format.</param>
        /// <param name="arguments">The arguments.</param>
        public static void Write(Level level, string traceCategory, string format, params object[] arguments)
        {
            // Level chosen by the caller, with format and arguments. As with the fixed-level
            // methods, a lone string argument lands here.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(level, traceCategory, format, arguments);
            }
        }

        /// <summary>
        /// Writes the specified level.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="traceCategory">The trace category.</param>
        /// <param name="exception">The exception.</param>
        public static void Write(Level level, string traceCategory, Exception exception)
        {
            // Level chosen by the caller, for an exception object alone.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(level, traceCategory, exception);
            }
        }

        /// <summary>
        /// Writes the specified level.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="traceCategory">The trace category.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="additionalMessage">The additional message.</param>
        public static void Write(Level level, string traceCategory, Exception exception, object additionalMessage)
        {
            // Level chosen by the caller, for an exception with an object message. A string in
            // that slot binds to the next overload.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(level, traceCategory, exception, additionalMessage);
            }
        }

        /// <summary>
        /// Writes the specified level.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="traceCategory">The trace category.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="format">The format.</param>
        /// <param name="arguments">The arguments.</param>
        public static void Write(
            Level level,
            string traceCategory,
            Exception exception,
            string format,
            params object[] arguments)
        {
            // The most general form: level, category, exception, format and arguments are all
            // passed on in one call.
            if (ExternalTracerWrapper != null)
            {
                ExternalTracerWrapper.Write(level, traceCategory, exception, format, arguments);
            }
        }
    }
}
