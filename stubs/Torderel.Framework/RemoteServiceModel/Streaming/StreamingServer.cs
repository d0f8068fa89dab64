// Stand-in for the vendor framework's streaming server: a named pipe server of System.IO.Pipes that waits for its
// client in the background; reading or writing waits until the client is connected. The framework's PipeStream wraps it.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    using System;
    using System.IO.Pipes;
    using System.Threading.Tasks;
    using Torderel.Framework.Diagnostics;

    internal sealed class StreamingServer : IStreamingServer
    {
        public PipeStream CreatePipe(string pipeId, PipeConfiguration configuration)
        {
            Guard.ArgumentNotNullOrEmptyString(pipeId, nameof(pipeId));
            return new PipeStream(new ServerPipe(new NamedPipeServerStream(pipeId, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous)));
        }

        private sealed class ServerPipe : System.IO.Pipes.PipeStream
        {
            private readonly NamedPipeServerStream inner;
            private readonly Task connected;

            public ServerPipe(NamedPipeServerStream inner)
                : base(PipeDirection.InOut, 4096)
            {
                this.inner = inner;
                this.connected = Task.Factory.FromAsync(inner.BeginWaitForConnection, inner.EndWaitForConnection, null);
            }

            public override bool CanRead => true;

            public override bool CanWrite => true;

            public override bool CanSeek => false;

            public override int Read(byte[] buffer, int offset, int count)
            {
                this.connected.Wait();
                return this.inner.Read(buffer, offset, count);
            }

            public override int ReadByte()
            {
                this.connected.Wait();
                return this.inner.ReadByte();
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                this.connected.Wait();
                this.inner.Write(buffer, offset, count);
            }

            public override void WriteByte(byte value)
            {
                this.connected.Wait();
                this.inner.WriteByte(value);
            }

            public override void Flush()
            {
                if (this.connected.IsCompleted && this.inner.IsConnected)
                {
                    this.inner.Flush();
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (this.connected.IsCompleted && this.inner.IsConnected)
                    {
                        try
                        {
                            this.inner.WaitForPipeDrain();
                        }
                        catch (Exception ex) when (ex.IsCatchingAllowed())
                        {
                        }
                    }

                    this.inner.Dispose();
                }

                base.Dispose(disposing);
            }
        }
    }
}
