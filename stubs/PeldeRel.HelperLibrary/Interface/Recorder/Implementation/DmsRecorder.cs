// Stand-in for the vendor's helper library's recorder: records scopes and lines under an op code and a reason, written
// to the framework's trace (category: the op code).
namespace PeldeRel.HelperLibrary.Interface.Recorder.Implementation
{
    using System;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    public static class DmsRecorder
    {
        public static IRecorderScope RecordScope(Reasons reason, OPCode opCode) => new RecorderScope(reason, opCode);

        public static IRecorderScope RecordScope(OPCode opCode) => new RecorderScope(Reasons.Default, opCode);

        /// <summary>A scope with a context text.</summary>
        public static IRecorderScope RecordScope(Reasons reason, OPCode opCode, string context) => new RecorderScope(reason, opCode, context);

        public static IRecorderScope RecordScope(Reasons reason, OPCode opCode, string text, params object[] arguments) =>
            new RecorderScope(reason, opCode, Format(text, arguments));

        /// <summary>A scope with a formatted context text and no reason.</summary>
        public static IRecorderScope RecordScope(OPCode opCode, string text, params object[] arguments) =>
            new RecorderScope(Reasons.Default, opCode, Format(text, arguments));

        /// <summary>A timed scope: IfSlow records its end only where it took longer than a second.</summary>
        public static IDisposable RecordScope(StopWatch stopWatch, OPCode opCode, string context)
        {
            var category = Category(opCode);
            var watch = System.Diagnostics.Stopwatch.StartNew();
            return new Scope(() =>
            {
                if (stopWatch == StopWatch.Always || watch.ElapsedMilliseconds > 1000)
                {
                    Tracer.Information(category, "{0} took {1} ms", context, watch.ElapsedMilliseconds);
                }
            });
        }

        /// <summary>A line with values (counts, flags) after the text.</summary>
        public static void Record(Reasons reason, OPCode opCode, string text, params object[] values)
        {
            Tracer.Information(Category(opCode), "{0}: {1} {2}", reason, text, string.Join(";", values ?? new object[0]));
        }

        public static void RecordInformation(Reasons reason, OPCode opCode, string text)
        {
            Tracer.Information(Category(opCode), "{0}: {1}", reason, text);
        }

        /// <summary>A formatted line with no reason.</summary>
        public static void RecordInformation(OPCode opCode, string text, params object[] arguments)
        {
            Tracer.Information(Category(opCode), "{0}", Format(text, arguments));
        }

        public static void RecordWarning(OPCode opCode, string text, params object[] arguments)
        {
            Tracer.Warning(Category(opCode), "{0}", Format(text, arguments));
        }

        public static void RecordError(OPCode opCode, Exception exception)
        {
            Tracer.Error(Category(opCode), exception);
        }

        public static void Record(Reasons reason, OPCode opCode, string text)
        {
            Tracer.Information(Category(opCode), "{0}: {1}", reason, text);
        }

        public static void RecordError(Reasons reason, OPCode opCode, string text, Exception exception)
        {
            Tracer.Error(Category(opCode), "{0}: {1}: {2}", reason, text, exception);
        }

        public static void RecordError(string category, Exception exception)
        {
            Tracer.Error(category, exception);
        }

        public static void RecordError(string category, string text, params object[] arguments)
        {
            Tracer.Error(category, "{0}", Format(text, arguments));
        }

        internal static string Category(OPCode opCode) =>
            opCode == null ? null : string.Join(".", opCode.Domain, opCode.Application, opCode.Component, opCode.Module, opCode.Code);

        internal static string Format(string text, object[] arguments) =>
            arguments == null || arguments.Length == 0 || text == null ? text : string.Format(text, arguments);

        private sealed class Scope : IDisposable
        {
            private Action leave;

            public Scope(Action leave)
            {
                this.leave = leave;
            }

            public void Dispose()
            {
                this.leave?.Invoke();
                this.leave = null;
            }
        }
    }
}
