/*
 * Turns the caller's security principal into a MigrationUser that records both the Torderel
 * identity and the Windows identity.
 */
using System;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using Torderel.Framework.Security;

namespace PeldeRel.Migration.Service.Extensions
{
    public static class PrincipalExtensions
    {
        public static MigrationUser ConvertToMigrationUser(this System.Security.Principal.IPrincipal principal)
        {
            // Any principal that is not a TorderelPrincipal, including null, ends in the
            // NullReferenceException below.
            var torderelPrincipal = principal as TorderelPrincipal;

            if (torderelPrincipal == null)
            {
                throw new NullReferenceException("Principal is no TorderelPrincipal");
            }

            // WindowsUserName is null when the principal has no DirectRemoteCaller.
            var result = new MigrationUser
            {
                TorderelUserId = torderelPrincipal.TorderelId.ToString(),
                TorderelUserName = torderelPrincipal.DisplayName,
                WindowsUserId = torderelPrincipal.WindowsSid,
                WindowsUserName = torderelPrincipal.DirectRemoteCaller?.Name,
            };
            return result;
        }
    }
}
