// Stand-in for the vendor's helper library's recorder: a scope written to the framework's trace on entry and exit
// (with its return value, where one was set).
namespace PeldeRel.HelperLibrary.Interface.Recorder.Implementation
{
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    public sealed class RecorderScope : IRecorderScope
    {
        private readonly Reasons reason;
        private readonly string category;
        private bool hasReturnValue;
        private object returnValue;
        private bool left;

        public RecorderScope(Reasons reason, OPCode opCode)
            : this(reason, opCode, null)
        {
        }

        public RecorderScope(Reasons reason, OPCode opCode, string text)
        {
            this.reason = reason;
            this.category = DmsRecorder.Category(opCode);
            Tracer.Verbose(this.category, "{0}: enter {1}", reason, text);
        }

        public void RecordInformation(string text, params object[] arguments)
        {
            Tracer.Information(this.category, "{0}: {1}", this.reason, DmsRecorder.Format(text, arguments));
        }

        public void SetScopeReturnValue(object value)
        {
            this.hasReturnValue = true;
            this.returnValue = value;
        }

        public T ReturnValue<T>(T value)
        {
            this.SetScopeReturnValue(value);
            return value;
        }

        public void Dispose()
        {
            if (this.left)
            {
                return;
            }

            this.left = true;
            Tracer.Verbose(this.category, this.hasReturnValue ? "{0}: leave, returns {1}" : "{0}: leave", this.reason, this.returnValue);
        }
    }
}
