// Stand-in for the vendor framework's streaming: named pipes of this machine (System.IO.Pipes).
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    using System.IO.Pipes;

    internal sealed class StreamingService : IStreamingServer, IStreamingClient
    {
        public PipeStream CreatePipe(string pipeId, PipeConfiguration configuration)
        {
            var direction = configuration == PipeConfiguration.Download ? PipeDirection.Out : PipeDirection.In;
            return new PipeStream(new NamedPipeServerStream(pipeId, direction, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous));
        }

        public PipeStream OpenPipe(StreamingEndpointConfiguration configuration, string pipeId, int timeout)
        {
            var server = string.IsNullOrEmpty(configuration?.ServerName) ? "." : configuration.ServerName;
            var client = new NamedPipeClientStream(server, pipeId, PipeDirection.In);
            client.Connect(timeout);
            return new PipeStream(client);
        }
    }
}
