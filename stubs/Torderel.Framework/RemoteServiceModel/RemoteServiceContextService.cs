// Stand-in for the vendor framework's remote-service context: the generic service host marks its process when it starts.
namespace Torderel.Framework.RemoteServiceModel
{
    internal sealed class RemoteServiceContextService : IRemoteServiceContextService
    {
        public bool IsRunningInGenericServiceAndSession0() => RemoteServiceHost.IsGenericServiceProcess;
    }
}
