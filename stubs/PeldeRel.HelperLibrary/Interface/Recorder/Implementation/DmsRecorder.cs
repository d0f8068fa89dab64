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
