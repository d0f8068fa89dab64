// ReSharper disable once CheckNamespace
// old namespace to enforce api compatibility with source generators version of this class
namespace Shared.Saperion.HighLevel.Api
{
    using System;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
    using Torderel.PeldeRel.Shared.Saperion;
    using Torderel.PeldeRel.Shared.Saperion.LowLevel.Api;

    /// <summary>
    /// This file handles the communication with the Saperion administration module.
    /// </summary>
    [DmsService(typeof(ISaperionAdministration))]
    public class SaperionAdministration
        : ISaperionAdministration, IDisposable
    {
        /// <summary>
        /// Backing field for the LowLevelApi-Wrapper class,
        /// which should not be used for any changes.
        /// The encapsulating knows which changes require a regeneration
        /// of the LowLevelApi and which may be done locally.
        /// If in doubt always use the public Api in this namespace.
        /// </summary>
        private ISaperionApplication _lowLevelSaperionApplication;

        /// <summary>Access to low level queries api.</summary>
        private ISaperionApplication LowLevelSaperionApplication => _lowLevelSaperionApplication ??
                                                                    (_lowLevelSaperionApplication = SaperionComApi.Application);

        /// <inheritdoc />
        public ISaperionUserCollection Users
        {
            get
            {
                // The scope has no argument text; only the collection's size is recorded as its
                // result.
                using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.Users, "");

                var retVal = LowLevelSaperionApplication.Users;
                // The count is recorded, or -1 when the collection is null, so an empty collection
                // (0) and a missing one (-1) stay apart in the record.
                scope.SetScopeReturnValue(retVal != default ? retVal.Count : -1);

                return retVal;
            }
        }

        /// <inheritdoc />
        public void AddUser(string userName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.AddUser, userName);

            // Adding returns nothing and records no outcome; a failure shows up only as an
            // exception from the low-level call, which leaves the scope and reaches the caller.
            LowLevelSaperionApplication.AddUser(userName);
        }

        /// <inheritdoc />
        public IUser SearchUser(string userName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.SearchUser, userName);

            var result = LowLevelSaperionApplication.SearchUser(userName);
            // A null user is recorded as "fail" and returned as is, so callers must check for
            // null.
            scope.SetScopeReturnValue(result != default ? "success" : "fail");

            return result;
        }

        /// <inheritdoc />
        public void DeleteUser(string userName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.DeleteUser, userName);

            // Deletion goes straight through by name without looking the user up first, so an
            // unknown name is handled by the low-level call alone.
            LowLevelSaperionApplication.DeleteUser(userName);
        }

        /// <inheritdoc />
        public ISaperionGroupCollection Groups
        {
            get
            {
                using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.Groups, "");

                var retVal = LowLevelSaperionApplication.Groups;
                // Same counting rule as Users: the number of entries, or -1 for null.
                scope.SetScopeReturnValue(retVal != null ? retVal.Count : -1);

                return retVal;
            }
        }

        /// <inheritdoc />
        public void AddGroup(string groupName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.AddGroup, groupName);

            // The group name is passed unchanged and also serves as the recorded scope argument.
            LowLevelSaperionApplication.AddGroup(groupName);
        }

        /// <inheritdoc />
        public IGroup SearchGroup(string groupName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.SearchGroup, groupName);

            var result = LowLevelSaperionApplication.SearchGroup(groupName);
            // Only presence is recorded, not the group's details.
            scope.SetScopeReturnValue(result != default ? "success" : "fail");

            return result;
        }

        /// <inheritdoc />
        public void DeleteGroup(string groupName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.DeleteGroup, groupName);

            LowLevelSaperionApplication.DeleteGroup(groupName);
        }

        /// <inheritdoc />
        public void AddRole(string roleName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.AddRole, roleName);

            // Roles are added by name with no result recorded, like users and groups.
            LowLevelSaperionApplication.AddRole(roleName);
        }

        /// <inheritdoc />
        public IProfile SearchRole(string roleName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.SearchRole, roleName);

            // The role lookup returns an IProfile, the same type SearchProfile returns.
            var result = LowLevelSaperionApplication.SearchRole(roleName);
            scope.SetScopeReturnValue(result != default ? "success" : "fail");

            return result;
        }

        /// <inheritdoc />
        public void DeleteRole(string roleName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.DeleteRole, roleName);

            // Removal by role name; no outcome is recorded.
            LowLevelSaperionApplication.DeleteRole(roleName);
        }

        /// <inheritdoc />
        public ISaperionProfileCollection Profiles
        {
            get
            {
                using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.Profiles, "");

                var retVal = LowLevelSaperionApplication.Profiles;
                // Profiles are counted like users and groups, with -1 standing for null.
                scope.SetScopeReturnValue(retVal != null ? retVal.Count : -1);

                return retVal;
            }
        }

        /// <inheritdoc />
        public IProfile SearchProfile(string profileName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.SearchProfile, profileName);

            // A null profile is recorded as "fail" and passed back unchanged.
            var result = LowLevelSaperionApplication.SearchProfile(profileName);
            scope.SetScopeReturnValue(result != default ? "success" : "fail");

            return result;
        }

        /// <inheritdoc />
        public ISaperionAclCollection Acls
        {
            get
            {
                using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.Acls, "");

                var retVal = LowLevelSaperionApplication.Acls;
                // Access lists follow the same counting rule, -1 when the collection is null.
                scope.SetScopeReturnValue(retVal != null ? retVal.Count : -1 );

                return retVal;
            }
        }

        /// <inheritdoc />
        public void AddAcl(string aclName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.AddAcl, aclName);

            // The access list is created by name with no result recorded.
            LowLevelSaperionApplication.AddAcl(aclName);
        }

        /// <inheritdoc />
        public IAcl SearchAcl(string aclName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, AdministrationModule.SearchAcl, aclName);

            var result = LowLevelSaperionApplication.SearchAcl(aclName);
            // A found access list is recorded as "success", a null one as "fail".
            scope.SetScopeReturnValue(result != default ? "success" : "fail");

            return result;
        }


        /// <summary>IDisposable implementation.</summary>
        public void Dispose()
        {
            // Releases the cached application object first, then suppresses the finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Finalizer.</summary>
        ~SaperionAdministration()
        {
            // With disposing false nothing is released, so the application object is freed only
            // through Dispose.
            Dispose(false);
        }

        /// <summary>
        /// Implementation of IDisposables pattern.
        /// </summary>
        /// <param name="disposing">
        /// Specifies if managed or only unmanaged resources should be freed.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // The null check makes a second Dispose harmless; clearing the field lets the lazy
            // property fetch SaperionComApi.Application again on later use.
            if (disposing && _lowLevelSaperionApplication != default)
            {
                _lowLevelSaperionApplication.Dispose();
                _lowLevelSaperionApplication = default;

            }
        }
    }
}
