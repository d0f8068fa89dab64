// Stand-in for the vendor framework's tracer (Torderel.Framework.Diagnostics.Tracer). Whether and how much is traced
// is TraceManager's (appSettings "Tracing.Enabled", "Tracing.Level"). Lines go to System.Diagnostics.Trace (listeners
// from the program's configuration) and, where the appSetting or environment variable "Torderel.Framework.TraceFile"
// names one, to that file (which also turns tracing on, at "Torderel.Framework.TraceLevel" or Verbose).
namespace Torderel.Framework.Diagnostics
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Runtime.CompilerServices;

    public static class Tracer
    {
        private static readonly object Sync = new object();
        private static string traceFile;

        static Tracer()
        {
            traceFile = Setting("Torderel.Framework.TraceFile");
            if (!string.IsNullOrEmpty(traceFile))
            {
                TraceManager.TracingEnabled = true;
                var level = Setting("Torderel.Framework.TraceLevel");
                TraceManager.TraceLevel = !string.IsNullOrEmpty(level) && Enum.TryParse(level, true, out Level parsed) ? parsed : Level.Verbose;
            }
        }

        public static TraceManager TraceManager { get; } = new TraceManager();

        /// <summary>The trace file the lines also go to; null for none.</summary>
        public static string TraceFile
        {
            get => traceFile;
            set => traceFile = value;
        }

        public static bool IsTracingEnabled() => TraceManager.TracingEnabled;

        public static bool ShouldTrace(Level level) => TraceManager.IsTraced(level);

        /// <summary>Whether the level is traced; every category shares the one configured level.</summary>
        public static bool ShouldTrace(Level level, string category) => TraceManager.IsTraced(level);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMethodTrace TraceMethod() => new MethodTrace(Level.Method, null, CallerName(), null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMethodTrace TraceMethod(string category) => new MethodTrace(Level.Method, category, CallerName(), null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMethodTrace TraceMethod(string category, object instance, params object[] args) => new MethodTrace(Level.Method, category, CallerName(), args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMethodTrace TraceMethod(object instance, params object[] args) => new MethodTrace(Level.Method, instance?.GetType().Namespace, CallerName(), args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMethodTrace TraceMethod(Level level, string category) => new MethodTrace(level, category, CallerName(), null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMethodTrace TraceMethod(Level level, string category, object instance, params object[] args) => new MethodTrace(level, category, CallerName(), args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>A method trace of the category without an instance (callers pass null for it).</summary>
        public static IMethodTrace TraceMethod(Level level, string category, object[] args) => new MethodTrace(level, category, CallerName(), args);

        public static IMethodTrace TraceMethod(Level level, object instance, params object[] args) => new MethodTrace(level, instance?.GetType().Namespace, CallerName(), args);

        public static void SetMethodReturnValue(IMethodTrace methodTrace, object returnValue)
        {
            if (methodTrace != null)
            {
                methodTrace.ReturnValue = returnValue;
            }
        }

        /// <summary>Sets the return value of the innermost open method trace of this thread.</summary>
        public static void SetMethodReturnValue(object returnValue) => SetMethodReturnValue(MethodTrace.Current, returnValue);

        public static void Error(string category, Exception exception) => Write(Level.Error, category, exception?.ToString());

        /// <summary>An exception that ends what the caller was doing: written at the highest level.</summary>
        public static void CriticalException(string category, Exception exception) => Write(Level.Critical, category, exception?.ToString());

        public static void Error(string category, Exception exception, string format, params object[] args) => Write(Level.Error, category, Format(format, args) + System.Environment.NewLine + exception);

        public static void Error(string category, string format, params object[] args) => Write(Level.Error, category, Format(format, args));

        public static void Error(Exception exception) => Write(Level.Error, null, exception?.ToString());

        public static void Error(object value) => Write(Level.Error, null, System.Convert.ToString(value, CultureInfo.InvariantCulture));

        public static Exception ErrorException(string category, Exception exception)
        {
            Error(category, exception);
            return exception;
        }

        public static Exception ErrorException(Exception exception) => ErrorException(null, exception);

        public static void Information(string message) => Write(Level.Information, null, message);

        public static void Warning(string category, string format, params object[] args) => Write(Level.Warning, category, Format(format, args));

        public static void Warning(string category, Exception exception) => Write(Level.Warning, category, exception?.ToString());

        public static void Information(string category, string format, params object[] args) => Write(Level.Information, category, Format(format, args));

        public static void Verbose(string category, string format, params object[] args) => Write(Level.Verbose, category, Format(format, args));

        public static void Verbose(string category, Exception exception) => Write(Level.Verbose, category, exception?.ToString());

        public static void Information(string category, object value) => Write(Level.Information, category, System.Convert.ToString(value, CultureInfo.InvariantCulture));

        public static void Error(string category, object value) => Write(Level.Error, category, System.Convert.ToString(value, CultureInfo.InvariantCulture));

        /// <summary>Exception reports go to the trace (nothing is sent anywhere).</summary>
        public static void ForceDefaultExceptionTraceAndSend(Exceptions.ExceptionTraceAndSendInformation information) => Write(Level.Error, null, "[{0}] {1}{2}", information.Trigger, information.Exception, string.IsNullOrEmpty(information.ExceptionReportAppendix) ? string.Empty : System.Environment.NewLine + information.ExceptionReportAppendix);

        public static void Write(Level level, string category, object message) => Write(level, category, "{0}", message);

        public static void Write(Level level, string category, Exception exception) => Write(level, category, "{0}", exception);

        public static void Write(Level level, string category, Exception exception, object additionalMessage) => Write(level, category, "{0}{1}{2}", additionalMessage, System.Environment.NewLine, exception);

        public static void Write(Level level, string category, Exception exception, string format, params object[] args) => Write(level, category, "{0}{1}{2}", Format(format, args), System.Environment.NewLine, exception);

        public static void Write(Level level, string category, string format, params object[] args)
        {
            if (!ShouldTrace(level))
            {
                return;
            }

            var message = Format(format, args);
            var line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2} {3}: {4}", DateTime.Now, Process.GetCurrentProcess().Id, level, category, message);
            Trace.WriteLine(line);
            Trace.Flush();
            var file = TraceFile;
            if (!string.IsNullOrEmpty(file))
            {
                lock (Sync)
                {
                    File.AppendAllText(file, line + System.Environment.NewLine);
                }
            }
        }

        internal static string Format(string format, object[] args)
        {
            if (format == null)
            {
                return string.Empty;
            }

            if (args == null || args.Length == 0)
            {
                return format;
            }

            try
            {
                return string.Format(CultureInfo.InvariantCulture, format, args);
            }
            catch (FormatException)
            {
                return format + " " + string.Join(", ", args);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CallerName()
        {
            var method = new StackFrame(2, false).GetMethod();
            return method == null ? "?" : method.DeclaringType?.FullName + "." + method.Name;
        }

        internal static string Setting(string name)
        {
            string value = null;
            try
            {
                value = ConfigurationManager.AppSettings[name];
            }
            catch (ConfigurationErrorsException)
            {
            }

            return string.IsNullOrEmpty(value) ? System.Environment.GetEnvironmentVariable(name) : value;
        }
    }
}
