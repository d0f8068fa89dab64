// Stand-in for the vendor framework's identity of a user signed in to its user security ("Nuko"): name, user number
// and role.
namespace Torderel.Framework.Security
{
    using System.Security.Principal;

    public class NukoIdentity : IIdentity
    {
        public NukoIdentity(string name, int userNumber, NukoBuiltInRole userRole)
        {
            this.Name = name;
            this.UserNumber = userNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.UserRole = userRole;
        }

        public string Name { get; }

        /// <summary>The user number as the identity carries it (text).</summary>
        public string UserNumber { get; }

        public NukoBuiltInRole UserRole { get; }

        public string AuthenticationType => "Nuko";

        public bool IsAuthenticated => !string.IsNullOrEmpty(this.Name);
    }
}
