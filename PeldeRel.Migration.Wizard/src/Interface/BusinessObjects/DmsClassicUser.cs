/*
 * Describes a classic system user by user name, full name and system.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class DmsClassicUser
    {
        public string UserName { get; set; }

        public string FullUserName { get; set; }

        public string System { get; set; }
    }
}
