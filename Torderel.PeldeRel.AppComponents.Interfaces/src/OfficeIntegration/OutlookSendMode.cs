/*
 * Send-mode choices for Outlook mail, from a one-off archive or skip to a standing always-archive
 * or never-archive; None, value 0, is the default.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    /// <summary>
    /// use this as an indication what the user selected as the send mode for mails
    /// </summary>
    public enum
        OutlookSendMode
    {
        None,
        ArchiveOnce,
        DontArchiveOnce,
        ArchiveAlways,
        NeverArchive
    }
}
