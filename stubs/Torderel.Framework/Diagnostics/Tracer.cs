// Stand-in for the framework's tracer: writes "[level] category: text" lines to System.Diagnostics.Trace (its
// listeners come from the program's configuration) when tracing is on and the level is within TraceLevel.
using System;
using System.Diagnostics;
using System.Globalization;

namespace Torderel.Framework.Diagnostics
{
    public static class Tracer
    {
        public static TraceManager TraceManager { get; } = new TraceManager();

        public static void Write(Level level, string category, string format, params object[] args)
        {
            if (!TraceManager.IsTraced(level))
            {
                return;
            }
            var text = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
            Trace.WriteLine($"[{level}] {category}: {text}");
            Trace.Flush();
        }

        public static void Information(string category, string format, params object[] args) => Write(Level.Information, category, format, args);

        public static void Information(string category, object value) => Write(Level.Information, category, Convert.ToString(value));

        public static void Warning(string category, string format, params object[] args) => Write(Level.Warning, category, format, args);

        public static void Error(string category, string format, params object[] args) => Write(Level.Error, category, format, args);

        public static void Error(string category, object value) => Write(Level.Error, category, Convert.ToString(value));

        public static void ErrorException(string category, Exception exception) => Write(Level.Error, category, Convert.ToString(exception));

        public static IDisposable TraceMethod(string category, Level level, object[] arguments = null)
        {
            var method = new StackFrame(1).GetMethod();
            var name = method == null ? "?" : method.DeclaringType?.Name + "." + method.Name;
            Write(Level.Verbose, category, "Enter {0}({1})", name, string.Join(", ", arguments ?? new object[0]));
            return new MethodTrace(category, name);
        }

        private sealed class MethodTrace : IDisposable
        {
            private readonly string category;
            private readonly string name;
            private readonly Stopwatch watch = Stopwatch.StartNew();

            public MethodTrace(string category, string name)
            {
                this.category = category;
                this.name = name;
            }

            public void Dispose()
            {
                Write(Level.Verbose, category, "Leave {0} after {1} ms", name, watch.ElapsedMilliseconds);
            }
        }
    }
}
