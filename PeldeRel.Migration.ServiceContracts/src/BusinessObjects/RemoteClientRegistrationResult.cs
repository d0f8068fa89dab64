/*
 * Reports whether a client registration succeeded, with the system and user name.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteClientRegistrationResult
    {
        public bool Successful { get; set; }
        public string System { get; set; }
        public string TorderelUserName { get; set; }
    }
}
