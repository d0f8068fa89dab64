/*
 * Carries whether a client registration succeeded, with the system and user name it returned.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ClientRegistrationResult
    {
        public bool Successful { get; set; }

        public string System { get; set; }

        public string TorderelUserName { get; set; }
    }
}
