/*
 * Pairs a Torderel user id and name with a Windows user id and name.
 */
namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteExtendedMigrationUser
    {
        public string TorderelUserId { get; set; }
        public string TorderelUserName { get; set; }

        public string WindowsUserId { get; set; }
        public string WindowsUserName { get; set; }
    }
}
