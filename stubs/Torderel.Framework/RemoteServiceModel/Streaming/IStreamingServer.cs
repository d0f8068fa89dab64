// Stand-in for the vendor framework's streaming pipes: the server side.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    public interface IStreamingServer
    {
        /// <summary>A named pipe of the id that a client can open; reading or writing waits until it has.</summary>
        PipeStream CreatePipe(string pipeId, PipeConfiguration configuration);
    }
}
