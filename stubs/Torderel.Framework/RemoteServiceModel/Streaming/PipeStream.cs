// Stand-in for the vendor framework's streaming pipe: a stream over a named pipe of this machine (System.IO.Pipes).
// A server's pipe waits for its client on first read or write, so the creator may hand it to a writer at once.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    using System;
    using System.IO;
    using System.IO.Pipes;

    public class PipeStream : Stream
    {
        private readonly System.IO.Pipes.PipeStream inner;

        internal PipeStream(System.IO.Pipes.PipeStream inner)
        {
            this.inner = inner;
        }

        public override bool CanRead => this.inner.CanRead;

        public override bool CanSeek => false;

        public override bool CanWrite => this.inner.CanWrite;

        public override long Length => throw new NotSupportedException();

        public override long Position
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            this.Connect();
            return this.inner.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            this.Connect();
            this.inner.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            if (this.inner.IsConnected)
            {
                this.inner.Flush();
            }
        }

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

        public override void SetLength(long value) => throw new NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.inner.Dispose();
            }

            base.Dispose(disposing);
        }

        private void Connect()
        {
            if (this.inner is NamedPipeServerStream server && !server.IsConnected)
            {
                server.WaitForConnection();
            }
        }
    }
}
