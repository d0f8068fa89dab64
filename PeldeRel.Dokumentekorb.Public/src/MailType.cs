// The document tray's public contract (project's own), written from its callers (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    /// <summary>Whether a tray document is an incoming or an outgoing mail.</summary>
    public enum MailType
    {
        None,
        Inbound,
        Outbound,
    }
}
