// Stand-in for the helper library's recorder scope: a scope recorded under an op code and a reason from its creation to
// its disposal.
namespace PeldeRel.HelperLibrary.Interface.Recorder.Implementation
{
    using System;
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    public sealed class RecorderScope : IDisposable
    {
        private readonly IDisposable scope;

        public RecorderScope(Reasons reason, OPCode opCode, string context)
        {
            this.scope = DmsRecorder.RecordScope(reason, opCode, context);
        }

        public void Dispose() => this.scope.Dispose();
    }
}
