// Stand-in for the vendor framework's helpers for secrets in memory: plain text into a read-only SecureString.
namespace Torderel.Framework.Utility
{
    using System.Security;

    public static class SecretsInMemoryHelpers
    {
        public static SecureString DangerousStringToSecureString(string value)
        {
            var secure = new SecureString();
            foreach (var c in value ?? string.Empty)
            {
                secure.AppendChar(c);
            }

            secure.MakeReadOnly();
            return secure;
        }
    }
}
