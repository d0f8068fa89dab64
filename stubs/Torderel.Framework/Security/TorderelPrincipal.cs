// Stand-in for the framework's principal of a signed-in user: the user's framework id and names and the Windows
// identity behind it (DirectRemoteCaller: the caller's Windows identity).
namespace Torderel.Framework.Security
{
    using System;
    using System.Security.Principal;

    public class TorderelPrincipal : IPrincipal
    {
        public TorderelPrincipal(Guid torderelId, string givenName, string surName, IIdentity windowsIdentity)
        {
            this.TorderelId = torderelId;
            this.GivenName = givenName;
            this.SurName = surName;
            this.DirectRemoteCaller = windowsIdentity;
            this.Identity = windowsIdentity ?? new GenericIdentity(this.DisplayName);
        }

        public Guid TorderelId { get; }

        public string GivenName { get; }

        public string SurName { get; }

        public string DisplayName => string.Join(" ", new[] { this.GivenName, this.SurName }).Trim();

        public string WindowsSid => (this.DirectRemoteCaller as WindowsIdentity)?.User?.Value ?? this.DirectRemoteCaller?.Name;

        public IIdentity DirectRemoteCaller { get; }

        public IIdentity Identity { get; }

        public bool IsInRole(string role) => false;
    }
}
