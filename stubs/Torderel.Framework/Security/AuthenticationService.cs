// Stand-in for the vendor framework's authentication: logs on the process's user (traced). Inside the generic service
// host (session 0) there is no interactive user, so Authenticate does nothing there unless the field below is off.
namespace Torderel.Framework.Security
{
    using Torderel.Framework.RemoteServiceModel;

    internal sealed class AuthenticationService : IAuthenticationService
    {
        private bool runningInGenericServiceAndSession0 = RemoteServiceHost.IsGenericServiceProcess;

        public void Authenticate()
        {
            if (this.runningInGenericServiceAndSession0)
            {
                return;
            }

            Torderel.Framework.Diagnostics.Tracer.Information("Torderel.Framework.Security", "authenticated {0}\\{1}", System.Environment.UserDomainName, System.Environment.UserName);
        }
    }
}
