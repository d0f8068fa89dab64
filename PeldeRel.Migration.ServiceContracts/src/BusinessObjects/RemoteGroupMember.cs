// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Flat record that pairs a group name with one member's display name, full name and member
    /// type, all as plain strings.
    /// </summary>
    public class RemoteGroupMember
    {
        public string GroupName { get; set; }
        public string MemberDisplayName { get; set; }
        public string MemberFullName { get; set; }
        public string MemberType { get; set; }
    }
}
