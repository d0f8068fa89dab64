// Stand-in for the new DMS's user-management (Nuko) manager: the current principal is the thread's (else this machine's
// user); the administrators are the user names listed in the setting "PeldeRel.Nuko.Admins" (appSettings or environment,
// separated by ';', compared without case and without a domain).
namespace PeldeRel.Base.Interface.Business.Access
{
    using System;
    using System.Linq;
    using System.Security.Principal;
    using System.Threading;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(INukoManager))]
    public class NukoManager : INukoManager
    {
        public IPrincipal CurrentPrincipal => Thread.CurrentPrincipal?.Identity?.IsAuthenticated == true
            ? Thread.CurrentPrincipal
            : new GenericPrincipal(new GenericIdentity(Environment.UserName), new string[0]);

        public bool IsAdminRole()
        {
            var admins = System.Configuration.ConfigurationManager.AppSettings["PeldeRel.Nuko.Admins"]
                ?? Environment.GetEnvironmentVariable("PeldeRel.Nuko.Admins") ?? string.Empty;
            var name = this.CurrentPrincipal.Identity.Name ?? string.Empty;
            name = name.Substring(name.LastIndexOf('\\') + 1);
            return admins.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Any(a => string.Equals(a.Trim(), name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
