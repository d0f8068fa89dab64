// Stand-in for the vendor framework's remote-service context: whether this process is the generic service host.
namespace Torderel.Framework.RemoteServiceModel
{
    public interface IRemoteServiceContextService
    {
        /// <summary>True inside the generic service host (Windows: the service session 0); false in any other program.</summary>
        bool IsRunningInGenericServiceAndSession0();
    }
}
