// Stand-in for the vendor framework's real-time trace scope: a timed trace event around an operation, with its
// information lines, errors and return value (see TraceEvent).
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    using System;

    public class TraceScope : TraceEvent
    {
        public TraceScope(OPCode opCode, string text = null, params object[] values)
            : base(opCode, text)
        {
            this.Text = text;
        }

        public string Text { get; private set; }

        public int IntVal0 { get; private set; }

        public object ReturnValue { get; private set; }

        public void SetScopeReturnValue(object returnValue)
        {
            this.ReturnValue = returnValue;
            this.Write("= " + Convert.ToString(returnValue));
        }

        public void RecordInformation(string information, params object[] values) => this.Write(Tracer.Format(information, values));

        public void TraceInfo(string text, params object[] values) => this.Write(Tracer.Format(text, values));

        public void ExtraTrace(string text) => this.Write(text);

        public void SetText(string text)
        {
            this.Text = text;
            this.Write(text);
        }

        public void SetIntVal0(int value) => this.IntVal0 = value;

        public Exception Error(Exception exception)
        {
            this.State.IsError = true;
            this.Write("error " + exception);
            return exception;
        }

        public Exception TraceError(Exception exception) => this.Error(exception);

        public void Error(string message, params object[] values)
        {
            this.State.IsError = true;
            this.Write("error " + Tracer.Format(message, values));
        }

        public void TraceError(string message, params object[] values) => this.Error(message, values);
    }
}
