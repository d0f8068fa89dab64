/*
 * The low-level API's application: ISaperionApplication over the Saperion client's COM application object, registered
 * with the service provider. It is also the supplier of that native object (objDMS of the legacy macros): created on
 * first use, created anew after a reset.
 */
using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure;
using Native = Com.Saperion.LowLevel.SaperionApplication;

namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    /// <summary>
    /// The registration key is ISaperionApplication's full name, with no argument. Being an
    /// INativeObjectSupplier lets Document(object) find the native session of this registered
    /// instance.
    /// </summary>
    [DmsService(typeof(ISaperionApplication))]
    public class SaperionApplication : ISaperionApplication, INativeObjectSupplier
    {
        /// <summary>
        /// Every member reaches this field through App, never directly, so no member sees it null.
        /// </summary>
        private Native _native;

        private Native App => (Native)GuardNativeObject();

        public object NativeObject => GuardNativeObject();

        /// <summary>
        /// progId is ignored. The same Native instance comes back on every call until
        /// ResetNativeObject clears it.
        /// </summary>
        public object GuardNativeObject(string progId = null)
        {
            return _native ?? (_native = new Native());
        }

        /// <summary>
        /// Cursors and documents made before the reset still hold the old, now disposed, native
        /// object, because they captured the reference when they were built.
        /// </summary>
        public void ResetNativeObject(string progId = null)
        {
            _native?.Dispose();
            _native = null;
        }

        public string UserName => App.UserName;
        public string Version => App.Version;
        public string UserFullName => App.UserFullName;
        public int SysClient => App.SysClient;
        public string SysClientSuffix => App.SysClientSuffix;

        /// <summary>
        /// Each read asks Names again and keeps only the count; 12 entries in "users" give Count
        /// 12. Profiles reads the "roles" list.
        /// </summary>
        public ISaperionUserCollection Users => new NameCollection(App.Names("users").Count);
        public ISaperionGroupCollection Groups => new NameCollection(App.Names("groups").Count);
        public ISaperionProfileCollection Profiles => new NameCollection(App.Names("roles").Count);
        public ISaperionAclCollection Acls => new NameCollection(App.Names("acls").Count);

        /// <summary>
        /// The overloads fill in defaults down to the five-argument form: an empty password, user
        /// kind 0, multiple false and an empty tenant name.
        /// </summary>
        public void Login(string userName) => Login(userName, string.Empty);
        public void Login(string userName, string passWord) => Login(userName, passWord, 0);
        public void Login(string userName, string passWord, int userKind) => Login(userName, passWord, userKind, false);
        public void Login(string userName, string passWord, int userKind, bool multiple) => Login(userName, passWord, userKind, multiple, string.Empty);
        public void Login(string userName, string passWord, int userKind, bool multiple, string tenantName) => App.Login(userName, passWord, userKind, multiple, tenantName);
        public void Logout() => App.Logout();
        public void ShowLogin() => App.ShowLogin();

        public string ReadString(string section, string key, string defaultValue) => App.ReadString(section, key, defaultValue);
        public bool CreateGlobal(string name) => App.CreateGlobal(name);
        public bool SetGlobal(string name, object value) => App.SetGlobal(name, value);
        public string GetGlobal(string name) => App.GetGlobal(name);
        public bool DeleteGlobal(string name) => App.DeleteGlobal(name);

        /// <summary>
        /// SelectQuery is SelectSql under another name; without a condition the statement passed on
        /// is an empty string.
        /// </summary>
        public ICursor SelectQuery(string table) => SelectSql(table, string.Empty);
        public ICursor SelectQuery(string table, string condition) => SelectSql(table, condition);
        public ICursor SelectSql(string table, string statement) => new Cursor(App, App.SelectSql(table, statement));
        public ICursor SelectSql(string statement) => new Cursor(App, App.SelectSql(statement));
        public string SelectDoc(string table, string mask) => SelectDoc(table, mask, string.Empty);
        public string SelectDoc(string table, string mask, string condition) => App.SelectDoc(table, mask, condition);

        public void AddUser(string userName) => App.Add("users", userName);
        /// <summary>
        /// A null group array means no such user and returns null. A user with an empty array still
        /// gets a User whose Groups is "". The groups {"A","B"} give "A;B".
        /// </summary>
        public IUser SearchUser(string userName)
        {
            string[] groups = App.UserGroups(userName);
            return groups == null ? null : new User(string.Join(";", groups));
        }
        public void DeleteUser(string userName) => App.Delete("users", userName);
        public void AddGroup(string groupName) => App.Add("groups", groupName);
        public IGroup SearchGroup(string groupName) => Find("groups", groupName);
        public void DeleteGroup(string groupName) => App.Delete("groups", groupName);
        public void AddRole(string roleName) => App.Add("roles", roleName);
        public IProfile SearchRole(string roleName) => Find("roles", roleName);
        public void DeleteRole(string roleName) => App.Delete("roles", roleName);
        /// <summary>
        /// Profiles and roles share the one "roles" list here, so SearchProfile and SearchRole
        /// return the same result.
        /// </summary>
        public IProfile SearchProfile(string profileName) => Find("roles", profileName);
        public void AddAcl(string aclName) => App.Add("acls", aclName);
        public IAcl SearchAcl(string aclName) => Find("acls", aclName);

        /// <summary>
        /// The match is ordinal and ignores case, so "Admin" finds "ADMIN". Named holds no data;
        /// only the fact that it is non-null says the name exists.
        /// </summary>
        private Named Find(string list, string name)
        {
            return App.Names(list).Contains(name, System.StringComparer.OrdinalIgnoreCase) ? new Named() : null;
        }

        /// <summary>
        /// Dispose only resets the native object, so a later member call creates a new one.
        /// </summary>
        public void Dispose() => ResetNativeObject();

        private sealed class NameCollection : ISaperionUserCollection, ISaperionGroupCollection, ISaperionProfileCollection, ISaperionAclCollection
        {
            public NameCollection(int count) { Count = count; }
            public int Count { get; }
        }

        private sealed class Named : IGroup, IProfile, IAcl
        {
        }

        private sealed class User : IUser
        {
            public User(string groups) { Groups = groups; }
            public string Groups { get; }
        }

        /// <summary>
        /// The cursor keeps the application object so that the documents it hands out can lock and
        /// query check-out through it.
        /// </summary>
        private sealed class Cursor : ICursor
        {
            private readonly Native _app;
            private readonly Com.Saperion.UBI.Cursor _cursor;

            public Cursor(Native app, Com.Saperion.UBI.Cursor cursor)
            {
                _app = app;
                _cursor = cursor;
                // The constructor moves to the first row, so Document can be read right after
                // SelectSql without calling First.
                _cursor.First();
            }

            /// <summary>
            /// Each read wraps the current row's native document anew; Next moves to the following
            /// row.
            /// </summary>
            public IDocument Document => new Document(_app, _cursor.GetDocument());
            public int Count => _cursor.GetCount();
            public void First() => _cursor.First();
            public void Next() => _cursor.Next();
            /// <summary>
            /// Only the native cursor is disposed; documents already taken from it stay with their
            /// callers.
            /// </summary>
            public void Dispose() => _cursor.Dispose();
        }

        /// <summary>Exported: the COM adapter wraps a caller's native document in it (BaseCoClass.ToNative).</summary>
        public sealed class Document : IDocument
        {
            private readonly Native _app;
            private readonly Com.Saperion.UBI.Document _document;

            /// <summary>A native document handed over by a COM caller, in the session of the registered application.</summary>
            public Document(object nativeDocument)
                : this((Native)((INativeObjectSupplier)DmsServiceProvider.GetService<ISaperionApplication>()).NativeObject, (Com.Saperion.UBI.Document)nativeDocument)
            {
            }

            public Document(Native app, Com.Saperion.UBI.Document document)
            {
                _app = app;
                _document = document;
            }

            public string HexUid => _document.GetHexUID();
            public string GetProperty(string name) => _document.GetProperty(name);
            /// <summary>
            /// Lock, Unlock and CheckedBy go through the application with the hex uid, which is
            /// read from the native document on every call.
            /// </summary>
            public string CheckedBy() => _app.CheckedBy(HexUid);
            public bool Lock() => _app.Lock(HexUid);
            public void Unlock() => _app.Unlock(HexUid);
            /// <summary>Nothing of the document changes through this handle but its lock, which holds already.</summary>
            public bool SaveChanges() => _app.CheckedBy(HexUid) == _app.UserName || _app.CheckedBy(HexUid).Length == 0;
            /// <summary>
            /// Only the native document is disposed; a lock taken through Lock is not released
            /// here.
            /// </summary>
            public void Dispose() => _document.Dispose();
        }
    }
}
