// Stand-in for the vendor framework's streaming client: a named pipe client of System.IO.Pipes.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    using System;
    using System.IO.Pipes;
    using Torderel.Framework.Diagnostics;

    internal sealed class StreamingClient : IStreamingClient
    {
        public PipeStream OpenPipe(StreamingEndpointConfiguration endpointConfiguration, string pipeId, int timeoutMilliseconds)
        {
            Guard.ArgumentNotNull(endpointConfiguration, nameof(endpointConfiguration));
            Guard.ArgumentNotNullOrEmptyString(pipeId, nameof(pipeId));
            var server = endpointConfiguration.ServerName;
            if (string.IsNullOrEmpty(server) || string.Equals(server, "localhost", StringComparison.OrdinalIgnoreCase)
                || string.Equals(server, System.Environment.MachineName, StringComparison.OrdinalIgnoreCase))
            {
                server = ".";
            }

            var client = new NamedPipeClientStream(server, pipeId, PipeDirection.InOut, PipeOptions.Asynchronous);
            try
            {
                client.Connect(timeoutMilliseconds);
            }
            catch (TimeoutException ex)
            {
                client.Dispose();
                throw new RemoteServiceCommunicationException("The pipe " + pipeId + " of " + endpointConfiguration.HostApplicationKey + " did not answer.", ex);
            }

            return new PipeStream(client);
        }
    }
}
