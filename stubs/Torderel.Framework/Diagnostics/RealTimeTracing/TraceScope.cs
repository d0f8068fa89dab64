// Stand-in for the vendor framework's RealTimeTracing: a scope around one operation; its events go to System.Diagnostics.Trace.
using System;

namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public class TraceScope : IDisposable
    {
        private readonly OPCode _opCode;

        public TraceScope(OPCode opCode, string traceText = "", params int[] values)
        {
            _opCode = opCode;
            Text = traceText;
            Write("begin " + traceText);
        }

        public TraceState State { get; } = new TraceState();

        public string Text { get; private set; }

        public int IntVal0 { get; private set; }

        public void Done()
        {
            State.IsDone = true;
            Write("done");
        }

        public void TraceInfo(string text)
        {
            Write(text);
        }

        public Exception TraceError(Exception exception)
        {
            return Error(exception);
        }

        public Exception Error(Exception exception)
        {
            State.IsError = true;
            Write("error " + exception);
            return exception;
        }

        public void SetText(string text)
        {
            Text = text;
            Write(text);
        }

        public void ExtraTrace(string text)
        {
            Write(text);
        }

        public void SetIntVal0(int value)
        {
            IntVal0 = value;
        }

        public void Dispose()
        {
            Write("end");
        }

        private void Write(string text)
        {
            System.Diagnostics.Trace.WriteLine($"[{_opCode}] {text}");
        }
    }
}
