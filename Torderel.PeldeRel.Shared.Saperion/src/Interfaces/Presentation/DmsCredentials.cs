/*
 * The user name and password a DMS login dialog collected.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Presentation
{
    public sealed class DmsCredentials
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
