// Stand-in for the vendor framework's trace file listener: writes formatted lines to fileName in path.
namespace Torderel.Framework.Diagnostics
{
    using System.IO;
    using System.Text;

    public class FormattedTextWriterTraceListener : FormattedTraceListenerWrapperBase
    {
        private readonly object sync = new object();
        private StreamWriter writer;

        public FormattedTextWriterTraceListener(string key, string fileName, string path, ITraceFormatter formatter, SessionFileMode mode)
            : base(key, null, null)
        {
            this.FileName = Path.Combine(path ?? string.Empty, fileName);
            this.TraceFormatter = formatter ?? new TraceFormatter();
            this.writer = new StreamWriter(this.FileName, mode == SessionFileMode.Append, Encoding.UTF8) { AutoFlush = true };
        }

        public string FileName { get; }

        public override bool IsThreadSafe => true;

        public override void Write(string message)
        {
            lock (this.sync)
            {
                this.writer?.Write(message);
            }
        }

        public override void WriteLine(string message)
        {
            lock (this.sync)
            {
                this.writer?.WriteLine(this.TraceFormatter.Format(message));
            }
        }

        public override void Flush()
        {
            lock (this.sync)
            {
                this.writer?.Flush();
            }
        }

        public override void Close() => this.Dispose(true);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (this.sync)
                {
                    this.writer?.Dispose();
                    this.writer = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
