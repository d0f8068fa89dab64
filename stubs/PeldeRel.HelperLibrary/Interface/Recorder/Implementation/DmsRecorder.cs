// Stand-in for the vendor's helper library's recorder: records scopes and lines under an op code and a reason, written
// to the framework's trace (category: the op code).
namespace PeldeRel.HelperLibrary.Interface.Recorder.Implementation
{
    using System;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    public static class DmsRecorder
    {
        public static IDisposable RecordScope(Reasons reason, OPCode opCode)
        {
            var category = Category(opCode);
            Tracer.Verbose(category, "{0}: enter", reason);
            return new Scope(() => Tracer.Verbose(category, "{0}: leave", reason));
        }

        /// <summary>A scope with a context text.</summary>
        public static IDisposable RecordScope(Reasons reason, OPCode opCode, string context)
        {
            var category = Category(opCode);
            Tracer.Verbose(category, "{0}: enter {1}", reason, context);
            return new Scope(() => Tracer.Verbose(category, "{0}: leave {1}", reason, context));
        }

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

        public static void RecordError(OPCode opCode, Exception exception)
        {
            Tracer.Error(Category(opCode), exception);
        }

        public static void Record(Reasons reason, OPCode opCode, string text)
        {
            Tracer.Information(Category(opCode), "{0}: {1}", reason, text);
        }

        private static string Category(OPCode opCode) =>
            opCode == null ? null : string.Join(".", opCode.Domain, opCode.Application, opCode.Component, opCode.Module, opCode.Code);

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
