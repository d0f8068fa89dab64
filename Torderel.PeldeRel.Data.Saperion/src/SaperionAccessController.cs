// The document tray plug-in's archive access (project's own, Torderel.PeldeRel.Data.Saperion), written from its callers (002, 069, 133).
namespace Torderel.PeldeRel.Data.Saperion
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Com.Saperion.UBI;
    using Torderel.Framework.PlugInModel;

    /// <summary>
    /// The archive access over Saperion's UBI client. The groups allowed to file from the tray are the client
    /// configuration's [DOKUMENTENKORB] Groups (comma-separated); without that entry every logged-in user may.
    /// </summary>
    [Service(typeof(ISaperionAccessController))]
    public class SaperionAccessController : ISaperionAccessController
    {
        /// <summary>
        /// The field stays null until Initialize succeeds. Every other member reads through it, so
        /// they report no user and return defaults until then.
        /// </summary>
        private Application application;

        public bool IsUserLogged => this.application?.LoggedInUser != null;

        public string CurrentUserID => this.application?.LoggedInUser;

        /// <summary>
        /// When no user is logged in the result is an empty list rather than null.
        /// </summary>
        public IList<string> CurrentUserGroups => this.IsUserLogged ? this.application.GetUserGroups().ToList() : new List<string>();

        public bool Initialize()
        {
            // Once created, the client is reused: repeated calls return true without building
            // another one.
            if (this.application != null)
            {
                return true;
            }

            try
            {
                this.application = new Application();
                return true;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }

        public void UserLogin()
        {
            // A successful Initialize is required first. Without it the client is null and Login
            // could not be called.
            if (!this.Initialize())
            {
                throw new InvalidOperationException("The archive client is not installed.");
            }

            this.application.Login(string.Empty, string.Empty, 0, 0);
        }

        public bool IsCurrentUserMemberOfGroups()
        {
            if (!this.IsUserLogged)
            {
                return false;
            }

            // For example, "Scan, Post ,," yields ["Scan", "Post"], because empty pieces are
            // dropped and the rest are trimmed.
            string[] allowed = this.ReadString("DOKUMENTENKORB", "Groups", string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(g => g.Trim()).ToArray();
            // An empty or absent list lets every logged-in user through. Otherwise group names are
            // compared ignoring case.
            return allowed.Length == 0 || this.CurrentUserGroups.Any(g => allowed.Contains(g, StringComparer.OrdinalIgnoreCase));
        }

        public string GetCurrentUserLangname()
        {
            return this.CurrentUserID;
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            // This tries to initialize first. If the client cannot load, the caller's default is
            // returned.
            return this.Initialize() ? this.application.ReadString(section, key, defaultValue) : defaultValue;
        }
    }
}
