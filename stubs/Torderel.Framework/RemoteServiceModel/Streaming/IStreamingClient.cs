// Stand-in for the vendor framework's streaming pipes: the client side.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    public interface IStreamingClient
    {
        /// <summary>Connects to the server pipe of the id (waiting up to timeoutMilliseconds for it).</summary>
        PipeStream OpenPipe(StreamingEndpointConfiguration endpointConfiguration, string pipeId, int timeoutMilliseconds);
    }
}
