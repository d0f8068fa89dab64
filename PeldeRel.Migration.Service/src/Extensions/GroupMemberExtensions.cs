/*
 * Converts local group members into the serializable collection sent to remote callers, copying
 * four fields per member with no filtering or deduplication.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Extensions
{
    /// <summary>
    /// GroupMember Erweiterungsklasse
    /// </summary>
    public static class GroupMemberExtensions
    {
        /// <summary>
        /// Konvertiert GroupMember zu RemoteGroupMembersCollection
        /// </summary>
        /// <param name="groupMembers">GroupMember</param>
        /// <returns>Serialisiertes GroupMembersCollection für den Remotezugriff</returns>
        public static RemoteGroupMembersCollection ConvertToRemoteGroupMembers(this IList<GroupMember> groupMembers)
        {
            // An empty input list yields an empty collection, and the output keeps the input order
            // with one remote entry per member.
            RemoteGroupMembersCollection remoteGroupMembersCollection = new RemoteGroupMembersCollection();
            foreach (GroupMember groupMember in groupMembers)
            {
                // DisplayName and FullName are renamed to MemberDisplayName and MemberFullName,
                // while GroupName and MemberType keep their names.
                RemoteGroupMember remoteGroupMember = new RemoteGroupMember
                {
                    GroupName = groupMember.GroupName,
                    MemberDisplayName = groupMember.DisplayName,
                    MemberFullName = groupMember.FullName,
                    MemberType = groupMember.MemberType
                };
                remoteGroupMembersCollection.Add(remoteGroupMember);
            }
            return remoteGroupMembersCollection;
        }
    }
}
