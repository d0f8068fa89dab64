/*
 * Links a member's display and full name and member type to a group name.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class GroupMember
    {
        public string GroupName { get; set; }
        public string DisplayName { get; set; }
        public string FullName { get; set; }
        public string MemberType { get; set; }
    }
}
