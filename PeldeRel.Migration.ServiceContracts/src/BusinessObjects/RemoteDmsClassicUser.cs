/*
 * Holds a user name, full name and system for an old-archive user.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDmsClassicUser
    {
        public string UserName { get; set; }
        public string FullUserName { get; set; }
        public string System { get; set; }
    }
}
