/*
 * The high-level Saperion session: current user and tenant, the login variants (user, password, user kind, multiple
 * login, tenant), synchronized and dialog login, logout, and session globals.
 */
using System;

namespace Torderel.PeldeRel.Shared.Saperion
{
    public interface ISaperionSession : IDisposable
    {
        string UserName { get; }

        string UserFullName { get; }

        int TenantId { get; }

        string TenantSuffix { get; }

        void Login(string userName);

        void Login(string userName, string passWord);

        void Login(string userName, string passWord, int userKind);

        void Login(string userName, string passWord, int userKind, bool multiple);

        void Login(string userName, string passWord, int userKind, bool multiple, string tenantName);

        void Logout();

        bool SynchronizedLogin();

        bool SynchronizedLogin(int loginContext, string tenantContext);

        bool LoginUserByDialog();

        bool CreateGlobal(string glblName);

        bool SetGlobal(string glblName, object val);

        object GetGlobal(string glblName);

        bool DeleteGlobal(string glblName);
    }
}
