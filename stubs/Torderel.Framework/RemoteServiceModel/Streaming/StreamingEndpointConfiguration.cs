// Stand-in for the vendor framework's streaming pipes: the program (and server) a client pipe connects to.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    public class StreamingEndpointConfiguration
    {
        public StreamingEndpointConfiguration(string hostApplicationKey)
            : this(hostApplicationKey, null)
        {
        }

        public StreamingEndpointConfiguration(string hostApplicationKey, string serverName)
        {
            this.HostApplicationKey = hostApplicationKey;
            this.ServerName = serverName;
        }

        public string HostApplicationKey { get; }

        /// <summary>The machine of the server pipe; null, "localhost" or this machine's name: this machine.</summary>
        public string ServerName { get; }
    }
}
