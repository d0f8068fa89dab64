namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn
{
    /// <summary>
    /// Keeps the mail data consistent.
    /// </summary>
    public interface IMailDataConsistencyManager
    {
        /// <summary>
        /// Requests the deletion of a mail.
        /// </summary>
        /// <param name="sysElmId">The id of the mail.</param>
        /// <param name="userName">The current executing user.</param>
        void RequestEmaDelete(string sysElmId, string userName);
    }
}
