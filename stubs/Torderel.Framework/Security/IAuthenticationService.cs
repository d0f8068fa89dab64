// Stand-in for the vendor framework's authentication: logs the process's user on to the framework.
namespace Torderel.Framework.Security
{
    public interface IAuthenticationService
    {
        void Authenticate();
    }
}
