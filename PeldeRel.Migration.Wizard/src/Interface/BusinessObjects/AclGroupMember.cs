/*
 * Holds one member of a named group with its display name, full name and member type.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class AclGroupMember
    {
        public string GroupName { get; set; }

        public string DisplayName { get; set; }

        public string FullName { get; set; }

        public string MemberType { get; set; }
    }
}
