// Stand-in for the vendor framework's principal of a user signed in to its user security ("Nuko"); its roles are the
// names of NukoBuiltInRole.
namespace Torderel.Framework.Security
{
    using System;
    using System.Security.Principal;

    public class NukoPrincipal : IPrincipal
    {
        public NukoPrincipal(NukoIdentity identity)
        {
            this.Identity = identity;
        }

        public NukoIdentity Identity { get; }

        IIdentity IPrincipal.Identity => this.Identity;

        public bool IsInRole(string role) => string.Equals(this.Identity.UserRole.ToString(), role, StringComparison.OrdinalIgnoreCase);
    }
}
