/*
 * Wraps session-level calls on the low-level archive application: reading the current user and
 * tenant, logging in and out, and creating, setting, reading and deleting named session globals.
 * Every call runs inside a recording scope that logs its arguments and, where there is one, its
 * result. The application object is resolved lazily from DmsServiceProvider on first use and
 * cached in one field that all members share. Most login overloads first read the
 * DefaultClientName setting. When it is set they switch to the five-argument login that passes it
 * as the tenant; otherwise they call the matching plain low-level overload.
 */
namespace Torderel.PeldeRel.Shared.Saperion.HighLevel.Api
{
    using System;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
    using Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure;

    /// <summary>
    /// This file handles the communication with the Saperion session module.
    /// </summary>
    [DmsService(typeof(ISaperionSession))]
    [DmsService(typeof(IDmsBackendSessionManager))]
    public class SaperionSession
        : ISaperionSession, IDmsBackendSessionManager, IDisposable
    {
        /// <summary>
        /// Backing field for the LowLevelApi-Wrapper class,
        /// which should not be used for any changes.
        /// The encapsulating knows which changes require a regeneration
        /// of the LowLevelApi and which may be done locally.
        /// If in doubt always use the public Api in this namespace.
        /// </summary>
        private ISaperionApplication _lowLevelSaperionApplication;

        #region Scalar Properties

        /// <summary>Gets the name of the current user.</summary>
        ///
        /// <returns>The name of the Username.</returns>
        public string UserName
        {
            get
            {
                // Each read goes to the low-level application afresh with nothing cached here, so
                // the value reflects the session at the time of the call and is also recorded as
                // the scope's return value.
                using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.CurrentUser, "UserName");

                var name = LowLevelSaperionApplication.UserName;
                scope.SetScopeReturnValue(name);

                return name;
            }
        }

        /// <summary>Gets the full name of the user.</summary>
        ///
        /// <returns>Full name of the user.</returns>
        public string UserFullName
        {
            get
            {
                using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.CurrentUser, "UserFullName");

                var name = LowLevelSaperionApplication.UserFullName;
                scope.SetScopeReturnValue(name);

                return name;
            }
        }

        /// <summary>
        /// Returns the ID of the tenant with which the current
        /// client is currently working.</summary>
        /// <returns>Current Tenant-Id.</returns>
        public int TenantId
        {
            get
            {
                using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.CurrentTenant, "TenantId");

                // The tenant ID is the low-level SysClient value, passed through and recorded
                // unchanged.
                var tenantId = LowLevelSaperionApplication.SysClient;
                scope.SetScopeReturnValue(tenantId);

                return tenantId;
            }
        }

        /// <summary>Gets the current tenant suffix.</summary>
        ///
        /// <returns>Suffix of the current tenant.</returns>
        public string TenantSuffix
        {
            get
            {
                using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.CurrentTenant, "TenantSuffix");

                // The suffix comes from SysClientSuffix and is recorded in full.
                var suffix = LowLevelSaperionApplication.SysClientSuffix;
                scope.SetScopeReturnValue(suffix);

                return suffix;
            }
        }

        #endregion

        #region Methods

        /// <summary>Logs in a name.</summary>
        ///
        /// <param name="userName">Name of the user.</param>
        public void Login(string userName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.Login, "Login(u)");

            // Only the user name is recorded; this overload takes no password.
            scope.RecordInformation("Username:'{0}'", userName);

            // An empty or missing DefaultClientName setting selects the plain login; any other
            // value is used as the tenant name.
            var loginContext = GetDefaultClientName();
            if (string.IsNullOrEmpty(loginContext))
            {
                LowLevelSaperionApplication.Login(userName);
                scope.RecordInformation("NORMAL login!");
            }
            else
            {
                // The single-argument low-level login has no tenant parameter, so the
                // client-context branch uses the five-argument overload with an empty password,
                // user kind 3 and multiple set to false.
                LowLevelSaperionApplication.Login(userName, string.Empty, 3, false, loginContext);
                scope.RecordInformation("login with CLIENT-CONTEXT '" + loginContext + "'!");
            }
        }

        /// <summary>Logs in.</summary>
        ///
        /// <param name="userName">Name of the user.</param>
        /// <param name="passWord">The pass word.</param>
        public void Login(string userName, string passWord)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.Login, "Login(u,p)");

            // Only the password's length is recorded, never its text; passWord must not be null,
            // because reading Length would throw before any login is tried.
            scope.RecordInformation("Username:'{0}', PW with {1} characters", userName, passWord.Length);

            var loginContext = GetDefaultClientName();
            if (string.IsNullOrEmpty(loginContext))
            {
                LowLevelSaperionApplication.Login(userName, passWord);
                scope.RecordInformation("NORMAL login");
            }
            else
            {
                // The client-context branch fixes user kind 3 and multiple false, the same values
                // the one-argument overload uses.
                LowLevelSaperionApplication.Login(userName, passWord, 3, false, loginContext);
                scope.RecordInformation("login with CLIENT-CONTEXT '" + loginContext + "'");
            }
        }

        /// <summary>Logs in.</summary>
        ///
        /// <param name="userName">Name of the user.</param>
        /// <param name="passWord">The pass word.</param>
        /// <param name="userKind">Kind of the user.</param>
        public void Login(string userName, string passWord, int userKind)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.Login, "Login(u,p,k)");

            scope.RecordInformation("Username:'{0}', PW with {1} characters, Userkind:{2}", userName, passWord.Length, userKind);

            var loginContext = GetDefaultClientName();
            if (string.IsNullOrEmpty(loginContext))
            {
                LowLevelSaperionApplication.Login(userName, passWord, userKind);
                scope.RecordInformation("NORMAL login!");
            }
            else
            {
                // Here the caller's userKind is kept and only multiple is fixed to false.
                LowLevelSaperionApplication.Login(userName, passWord, userKind, false, loginContext);
                scope.RecordInformation("login with CLIENT-CONTEXT '" + loginContext + "'!");
            }
        }

        /// <summary>Logs in.</summary>
        ///
        /// <param name="userName">Name of the user.</param>
        /// <param name="passWord">The pass word.</param>
        /// <param name="userKind">Kind of the user.</param>
        /// <param name="multiple">Is this an multiple logon?</param>
        public void Login(string userName, string passWord, int userKind, bool multiple)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.Login, "Login(u,p,k,m)");

            scope.RecordInformation("Username:'{0}', PW with {1} characters, Userkind:{2}, Multiple:{3}", userName, passWord.Length, userKind, multiple);

            var loginContext = GetDefaultClientName();
            if (string.IsNullOrEmpty(loginContext))
            {
                LowLevelSaperionApplication.Login(userName, passWord, userKind, multiple);
                scope.RecordInformation("NORMAL login!");
            }
            else
            {
                // All four caller values are passed on unchanged, with the client name added as
                // the tenant.
                LowLevelSaperionApplication.Login(userName, passWord, userKind, multiple, loginContext);
                scope.RecordInformation("login with CLIENT-CONTEXT '" + loginContext + "'!");
            }

        }

        /// <summary>Logs in.</summary>
        ///
        /// <param name="userName">Name of the user.</param>
        /// <param name="passWord">The pass word.</param>
        /// <param name="userKind">Kind of the user.</param>
        /// <param name="multiple">Multiple instances of the same user are OK.</param>
        /// <param name="tenantName">Name of the tenant.</param>
        public void Login(string userName, string passWord, int userKind, bool multiple, string tenantName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.Login, "Login(u,p,k,m,t)");

            scope.RecordInformation("Username:'{0}', PW with {1} characters, Userkind:{2}, Multiple:{3}, Tenant:'{4}'", userName, passWord.Length, userKind, multiple, tenantName);

            // This overload never reads DefaultClientName: the caller's tenantName is passed
            // straight through, and nothing beyond the arguments is recorded.
            LowLevelSaperionApplication.Login(userName, passWord, userKind, multiple, tenantName);
        }

        /// <summary>Logs out.</summary>
        public void Logout()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.Logout, "Logout");

            // Nothing is recorded but the call itself; an exception from the low-level logout
            // leaves the scope and reaches the caller.
            LowLevelSaperionApplication.Logout();
        }
        #endregion

        #region UserSession

        /// <summary>
        /// Uses login context 3 and the DefaultClientName setting as tenant; the tenant may be
        /// empty when the setting is absent.
        /// </summary>
        public bool SynchronizedLogin()
        {
            var tenantContext = GetDefaultClientName();
            return LoginSynchronizedUser(3, tenantContext);
        }

        public bool SynchronizedLogin(int loginContext, string tenantContext)
        {
            // Same synchronized login with a caller-chosen context and tenant; returns whether a
            // user is logged in afterwards.
            return LoginSynchronizedUser(loginContext, tenantContext);
        }

        bool IDmsBackendSessionManager.LoginCurrentUserWithContext(short context, string clientContext) => SynchronizedLogin(context, clientContext);

        public bool LoginUserByDialog()
        {
            var ok = false;
            // The current user is read before the scope opens and outside the try block, so an
            // exception from this read is neither recorded nor caught here.
            var userName = LowLevelSaperionApplication.UserName;
            using (DmsRecorder.RecordScope(Reasons.External, SessionModule.LoginUserByDialog, "Using SAP Dialog for Login"))
            {
                try
                {
                    // The dialog is shown only when no user is logged in yet; with an existing
                    // session the method just reports success.
                    if (string.IsNullOrEmpty(userName))
                    {
                        LowLevelSaperionApplication.ShowLogin();
                        userName = LowLevelSaperionApplication.UserName;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions that DmsExceptionHelper classifies as system exceptions are
                    // rethrown unchanged; all others are recorded and make the result false.
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(Reasons.UnhandledException, SessionModule.LoginUserByDialog, default, "Error trying to login user by SAP Dialog. Exception: {0}", ex.InnerException);
                    userName = string.Empty;
                }
                // Success is judged only by UserName being non-empty afterwards, whatever
                // ShowLogin itself did; a dialog that leaves no user gives false.
                if (!string.IsNullOrEmpty(userName))
                {
                    ok = true;
                }
            }
            return ok;
        }

        private bool LoginSynchronizedUser(int loginContext, string tenantContext)
        {
            const Reasons reason = Reasons.External;
            var ok = false;
            using (DmsRecorder.RecordScope(reason, SessionModule.LoginSynchronizedUser, $"({loginContext}, '{tenantContext}')"))
            {
                // An existing session is kept: if UserName is already set, no login call is made
                // and the method returns true.
                var userName = LowLevelSaperionApplication.UserName;
                try
                {
                    if (string.IsNullOrEmpty(userName))
                    {
                        // Empty user name and password are passed with multiple set to false;
                        // whether a user resulted is read back from UserName rather than from this
                        // call.
                        LowLevelSaperionApplication.Login(string.Empty, string.Empty, loginContext, false, tenantContext);
                        userName = LowLevelSaperionApplication.UserName;
                    }
                }
                catch (Exception ex)
                {
                    // System exceptions are rethrown; any other failure is recorded and reported
                    // as false.
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(Reasons.UnhandledException, SessionModule.LoginSynchronizedUser, default, "Error trying to login synchronized user. Exception: {0}", ex.InnerException);
                    userName = string.Empty;
                }
                if (!string.IsNullOrEmpty(userName))
                {
                    ok = true;
                }
            }
            return ok;
        }

        /// <summary>Create global.</summary>
        ///
        /// <param name="glblName">Name of the whatever.</param>
        ///
        /// <returns>The new global.</returns>
        public bool CreateGlobal(string glblName)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.CreateGlobal, glblName);

            var result = LowLevelSaperionApplication.CreateGlobal(glblName);
            // The low-level boolean is recorded and returned as is.
            scope.SetScopeReturnValue(result);

            return result;
        }

        /// <summary>Sets a global.</summary>
        ///
        /// <param name="glblName">Name of the whatever.</param>
        /// <param name="val">The value.</param>
        ///
        /// <returns>The global.</returns>
        public bool SetGlobal(string glblName, object val)
        {
            // val must not be null, because ToString is called on it for the record; only its
            // first 10 characters are logged, for example the value 1234567890123 is recorded as
            // glblName=1234567890.
            using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.SetGlobal, $"{glblName}={Truncate(val.ToString(), 10)}");

            var result = LowLevelSaperionApplication.SetGlobal(glblName, val);
            scope.SetScopeReturnValue(result);

            return result;
        }

        /// <summary>Gets a global.</summary>
        ///
        /// <param name="glblName">Name of the whatever.</param>
        ///
        /// <returns>The global.</returns>
        public object GetGlobal(string glblName)
        {
            // A null name is recorded as an empty string but is still passed to the low-level call
            // as null.
            using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.GetGlobal, glblName ?? "");

            var result = LowLevelSaperionApplication.GetGlobal(glblName);
            // Only the first 10 characters of the value go into the record; the full value is
            // returned.
            scope.SetScopeReturnValue(Truncate(result, 10));

            return result;
        }

        /// <summary>Deletes the global described by glblName.</summary>
        ///
        /// <param name="glblName">This is the Name of the Global.</param>
        public bool DeleteGlobal(string glblName)
        {
            // As in GetGlobal, a null name is recorded as empty but passed on unchanged.
            using var scope = DmsRecorder.RecordScope(Reasons.External, SessionModule.DeleteGlobal, glblName ?? "" );

            var result = LowLevelSaperionApplication.DeleteGlobal(glblName);
            scope.SetScopeReturnValue(result);

            return result;
        }

        #endregion UserSession

        /// <summary>IDisposable implementation.</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implementation of IDisposables pattern.
        /// </summary>
        /// <param name="disposing">
        /// Specifies if managed or only unmanaged resources should be freed.
        /// </param>
        protected virtual void Dispose( bool disposing )
        {
            // Only the explicit Dispose path releases the application object; the null check makes
            // repeated calls harmless, and clearing the field lets the lazy property resolve a new
            // one on later use.
            if ( disposing && _lowLevelSaperionApplication != default )
            {
                _lowLevelSaperionApplication.Dispose();
                _lowLevelSaperionApplication = default;
            }
        }

        /// <summary>Access to low level export api.</summary>
        ///
        /// <value>The low level Saperion application.</value>
        private ISaperionApplication LowLevelSaperionApplication => _lowLevelSaperionApplication ??
                                                                    ( _lowLevelSaperionApplication = DmsServiceProvider.GetService<ISaperionApplication>() );

        #region private methods

        /// <summary>
        /// Returns the value of the default client name registry entry.
        /// </summary>
        private string GetDefaultClientName()
        {
            string defaultClientName;
            // The setting is read inside the scope returned by DisableGuardNativeObject.Guard for
            // the application object, and that scope is closed as soon as the read is done.
            using ( DisableGuardNativeObject.Guard( LowLevelSaperionApplication ) )
            {
                // Reads key DefaultClientName in section PELDEREL Basis with an empty string as the
                // fallback value, which the login methods treat as having no client context.
                defaultClientName = LowLevelSaperionApplication.ReadString( @"PELDEREL Basis", @"DefaultClientName", string.Empty );
            }

            return defaultClientName;
        }

        /// <summary>
        /// Shortens a value to the given maximum length for recording.
        /// </summary>
        private static string Truncate(string value, int maxLength)
        {
            // A null value is returned as null and a short one unchanged, while a longer one is
            // cut; for example, maxLength 10 turns ABCDEFGHIJKL into ABCDEFGHIJ.
            return value == null || value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }
        #endregion private methods
    }
}
