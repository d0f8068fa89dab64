// Stand-in for the vendor framework's streaming pipe: the stream of a server or client pipe (a named pipe of
// System.IO.Pipes, see StreamingServer and StreamingClient), handed to the callers as this namespace's PipeStream.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    using System;
    using System.IO;

    public class PipeStream : Stream
    {
        private readonly Stream inner;

        internal PipeStream(Stream inner)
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

        public override int Read(byte[] buffer, int offset, int count) => this.inner.Read(buffer, offset, count);

        public override void Write(byte[] buffer, int offset, int count) => this.inner.Write(buffer, offset, count);

        public override void Flush() => this.inner.Flush();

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
    }
}
