/*
 * Hands every call on to the wrapped stream but lets go of it on Dispose without closing it, so a
 * WPF bitmap that keeps its StreamSource does not keep the caller's stream (and its buffer) alive.
 */
using System;
using System.IO;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public class WrappingStream : Stream
    {
        private Stream _streamBase;

        public WrappingStream(Stream streamBase)
        {
            _streamBase = streamBase ?? throw new ArgumentNullException(nameof(streamBase));
        }

        private Stream Base => _streamBase ?? throw new ObjectDisposedException(GetType().Name);

        public override bool CanRead => _streamBase != null && _streamBase.CanRead;
        public override bool CanSeek => _streamBase != null && _streamBase.CanSeek;
        public override bool CanWrite => _streamBase != null && _streamBase.CanWrite;
        public override long Length => Base.Length;

        public override long Position
        {
            get => Base.Position;
            set => Base.Position = value;
        }

        public override void Flush() => Base.Flush();
        public override int Read(byte[] buffer, int offset, int count) => Base.Read(buffer, offset, count);
        public override long Seek(long offset, SeekOrigin origin) => Base.Seek(offset, origin);
        public override void SetLength(long value) => Base.SetLength(value);
        public override void Write(byte[] buffer, int offset, int count) => Base.Write(buffer, offset, count);

        protected override void Dispose(bool disposing)
        {
            _streamBase = null;
            base.Dispose(disposing);
        }
    }
}
