// The document tray plug-in's archive access (project's own, Torderel.PeldeRel.Data.Saperion), written from its callers (002, 069, 133).
namespace Torderel.PeldeRel.Data.Saperion
{
    using System.Collections.Generic;

    /// <summary>The tray's access to the Saperion archive: connecting, the user's login and groups, the client's settings.</summary>
    public interface ISaperionAccessController
    {
        bool IsUserLogged { get; }

        /// <summary>The logged-in user's id (name).</summary>
        string CurrentUserID { get; }

        IList<string> CurrentUserGroups { get; }

        /// <summary>Connects to the archive's client; false when it is not installed here.</summary>
        bool Initialize();

        /// <summary>Logs the Windows user in.</summary>
        void UserLogin();

        /// <summary>Whether the logged-in user is in one of the groups allowed to file from the tray.</summary>
        bool IsCurrentUserMemberOfGroups();

        string GetCurrentUserLangname();

        /// <summary>A value of the archive client's configuration, or the default.</summary>
        string ReadString(string section, string key, string defaultValue);
    }
}
