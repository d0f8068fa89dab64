/*
 * The Saperion client application as the low-level API wraps it (its COM automation object):
 * session (login, user, tenant), globals, INI values, queries and the administration of users, groups, roles,
 * profiles and ACLs. SelectSql with the statement alone runs it as it stands (a lookup table's definition).
 * An implementation over the Saperion client is registered as [DmsService(typeof(ISaperionApplication))].
 */
using System;
using Torderel.PeldeRel.Shared.Saperion.LowLevel.Api;

namespace Torderel.PeldeRel.Shared.Saperion
{
    public interface ISaperionApplication : IDisposable
    {
        string UserName { get; }

        string Version { get; }

        string UserFullName { get; }

        int SysClient { get; }

        string SysClientSuffix { get; }

        ISaperionUserCollection Users { get; }

        ISaperionGroupCollection Groups { get; }

        ISaperionProfileCollection Profiles { get; }

        ISaperionAclCollection Acls { get; }

        void Login(string userName);

        void Login(string userName, string passWord);

        void Login(string userName, string passWord, int userKind);

        void Login(string userName, string passWord, int userKind, bool multiple);

        void Login(string userName, string passWord, int userKind, bool multiple, string tenantName);

        void Logout();

        void ShowLogin();

        string ReadString(string section, string key, string defaultValue);

        bool CreateGlobal(string name);

        bool SetGlobal(string name, object value);

        string GetGlobal(string name);

        bool DeleteGlobal(string name);

        ICursor SelectQuery(string table);

        ICursor SelectQuery(string table, string condition);

        ICursor SelectSql(string table, string statement);

        ICursor SelectSql(string statement);

        string SelectDoc(string table, string mask);

        string SelectDoc(string table, string mask, string condition);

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
