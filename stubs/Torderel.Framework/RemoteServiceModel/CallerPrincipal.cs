// Stand-in for the vendor framework's remote-service security: the calls a remote-service host serves run under a
// TorderelPrincipal of their caller. The callers of this stand-in are programs of this machine's user, so the host sets
// that user's principal for each call: framework user id from the setting "Torderel.Framework.UserId" (a GUID;
// default: one made from the account name), display name the account name, caller identity named by the account's
// Windows SID (on Unix the Samba form S-1-22-1-<uid>).
namespace Torderel.Framework.RemoteServiceModel
{
    using System.Security.Principal;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Security;

    internal static class CallerPrincipal
    {
        internal static TorderelPrincipal Create()
        {
            var account = System.Environment.UserName;
            var userId = Tracer.Setting("Torderel.Framework.UserId");
            var id = System.Guid.TryParse(userId, out var parsed) ? parsed : NameBasedId(account);
            return new TorderelPrincipal(id, account, string.Empty, new GenericIdentity(CurrentSid() ?? account));
        }

        /// <summary>A stable id for an account name (the first 16 bytes of its MD5).</summary>
        private static System.Guid NameBasedId(string account)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return new System.Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(account)));
            }
        }

        private static string CurrentSid()
        {
            using (var windowsIdentity = WindowsIdentity.GetCurrent())
            {
                // Mono on Unix has no SIDs (User is not implemented there); its token is the uid
                return System.Environment.OSVersion.Platform == System.PlatformID.Unix
                    ? "S-1-22-1-" + windowsIdentity.Token.ToInt64()
                    : windowsIdentity.User?.Value;
            }
        }
    }
}
