// Stand-in for the vendor framework's streaming pipes: what a server pipe is for.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    public enum PipeConfiguration
    {
        /// <summary>The server writes, the client reads.</summary>
        Download,
        /// <summary>The client writes, the server reads.</summary>
        Upload,
    }
}
