// Stand-in for the vendor framework's tracer (Torderel.Framework.Diagnostics.Tracer).
// Writes lines to a trace file: the appSetting or environment variable "Torderel.Framework.TraceFile" names it
// (no file: tracing is off); "Torderel.Framework.TraceLevel" gives the highest level written (default Verbose).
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
        private static Level maxLevel = Level.Verbose;
        private static bool configured;

        /// <summary>The trace file the lines go to; null when tracing is off.</summary>
        public static string TraceFile
        {
            get { Configure(); return traceFile; }
            set { Configure(); traceFile = value; }
        }

        public static Level TraceLevel
        {
            get { Configure(); return maxLevel; }
            set { Configure(); maxLevel = value; }
        }

        public static bool IsTracingEnabled() => !string.IsNullOrEmpty(TraceFile);

        public static bool ShouldTrace(Level level) => IsTracingEnabled() && level <= TraceLevel;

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

        public static void Error(string category, Exception exception, string format, params object[] args) => Write(Level.Error, category, Format(format, args) + System.Environment.NewLine + exception);

        public static void Error(string category, string format, params object[] args) => Write(Level.Error, category, Format(format, args));

        public static void Error(Exception exception) => Write(Level.Error, null, exception?.ToString());

        public static Exception ErrorException(string category, Exception exception)
        {
            Error(category, exception);
            return exception;
        }

        public static void Warning(string category, string format, params object[] args) => Write(Level.Warning, category, Format(format, args));

        public static void Warning(string category, Exception exception) => Write(Level.Warning, category, exception?.ToString());

        public static void Information(string category, string format, params object[] args) => Write(Level.Information, category, Format(format, args));

        public static void Verbose(string category, string format, params object[] args) => Write(Level.Verbose, category, Format(format, args));

        public static void Information(string category, object value) => Write(Level.Information, category, System.Convert.ToString(value, CultureInfo.InvariantCulture));

        public static void Error(string category, object value) => Write(Level.Error, category, System.Convert.ToString(value, CultureInfo.InvariantCulture));

        public static void Write(Level level, string category, string format, params object[] args)
        {
            if (!ShouldTrace(level))
            {
                return;
            }

            var message = Format(format, args);
            var line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2} {3}: {4}", DateTime.Now, Process.GetCurrentProcess().Id, level, category, message);
            lock (Sync)
            {
                File.AppendAllText(TraceFile, line + System.Environment.NewLine);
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

        private static void Configure()
        {
            if (configured)
            {
                return;
            }

            configured = true;
            traceFile = Setting("Torderel.Framework.TraceFile");
            var level = Setting("Torderel.Framework.TraceLevel");
            if (!string.IsNullOrEmpty(level) && Enum.TryParse(level, true, out Level parsed))
            {
                maxLevel = parsed;
            }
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
