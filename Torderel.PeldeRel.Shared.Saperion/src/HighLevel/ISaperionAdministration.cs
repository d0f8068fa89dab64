/*
 * The high-level Saperion administration: users, groups, roles, profiles and ACLs.
 */
using System;
using Torderel.PeldeRel.Shared.Saperion.LowLevel.Api;

namespace Torderel.PeldeRel.Shared.Saperion
{
    /// <summary>
    /// Declares the administration side of a Saperion connection, shaped like
    /// ISaperionApplication's own administration members. Users and groups can be added, searched
    /// and deleted by name, and so can roles, whose search returns an IProfile just as a profile
    /// search does. ACLs can only be added and searched. Holders dispose it.
    /// </summary>
    public interface ISaperionAdministration : IDisposable
    {
        ISaperionUserCollection Users { get; }

        ISaperionGroupCollection Groups { get; }

        ISaperionProfileCollection Profiles { get; }

        ISaperionAclCollection Acls { get; }

        void AddUser(string userName);

        IUser SearchUser(string userName);

        void DeleteUser(string userName);

        void AddGroup(string groupName);

        IGroup SearchGroup(string groupName);

        void DeleteGroup(string groupName);

        void AddRole(string roleName);

        IProfile SearchRole(string roleName);

        void DeleteRole(string roleName);

        IProfile SearchProfile(string profileName);

        void AddAcl(string aclName);

        IAcl SearchAcl(string aclName);
    }
}
