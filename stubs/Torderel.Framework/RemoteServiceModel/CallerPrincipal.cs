// Stand-in for the vendor framework's remote-service security: the calls a remote-service host serves run under a
// TorderelPrincipal of their caller. The callers of this stand-in are programs of this machine's user, so the host sets
// that user's principal as the threads' principal when it opens: framework user id from the setting
// "Torderel.Framework.UserId" (default: the account name), display name the account name, Windows SID the account's
// (on Unix the Samba form S-1-22-1-<uid>).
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
            var identity = new GenericIdentity(account);
            var userId = Tracer.Setting("Torderel.Framework.UserId");
            return new TorderelPrincipal(identity)
            {
                TorderelId = string.IsNullOrEmpty(userId) ? account : userId,
                DisplayName = account,
                DirectRemoteCaller = identity,
                WindowsSid = CurrentSid(),
            };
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
