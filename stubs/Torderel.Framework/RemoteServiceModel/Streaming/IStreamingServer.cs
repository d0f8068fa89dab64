// Stand-in for the vendor framework's streaming server: creates a named pipe that a client opens by its id.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    public interface IStreamingServer
    {
        PipeStream CreatePipe(string pipeId, PipeConfiguration configuration);
    }
}
