// Stand-in for the vendor framework's streaming client: opens a named pipe that a server created.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    public interface IStreamingClient
    {
        PipeStream OpenPipe(StreamingEndpointConfiguration configuration, string pipeId, int timeout);
    }
}
