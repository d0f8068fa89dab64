// Stand-in for the vendor framework's streaming endpoint: the host application serving the pipe and its machine.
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

        /// <summary>The machine of the pipe; empty: this machine.</summary>
        public string ServerName { get; }
    }
}
