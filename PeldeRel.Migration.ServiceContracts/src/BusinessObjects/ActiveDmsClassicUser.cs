/*
 * Holds a display name, full name and machine name for a user active in the old archive.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class ActiveDmsClassicUser
    {
        public string DisplayName { get; set; }
        public string FullName { get; set; }
        public string Machine { get; set; }
    }
}
