// Stand-in for the vendor framework: the principal of a remote-service call (the caller's framework user and the
// Windows identity that made the call).
namespace Torderel.Framework.Security
{
    using System.Security.Principal;

    public class TorderelPrincipal : IPrincipal
    {
        public TorderelPrincipal(IIdentity identity)
        {
            this.Identity = identity;
        }

        public IIdentity Identity { get; }

        public string TorderelId { get; set; }

        public string DisplayName { get; set; }

        public string WindowsSid { get; set; }

        public IIdentity DirectRemoteCaller { get; set; }

        public bool IsInRole(string role) => false;
    }
}
