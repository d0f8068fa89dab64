// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    /// <summary>How far the e-invoice (ZUGFeRD/XRechnung) check of a tray document has got.</summary>
    public enum ZugferdStatus
    {
        None,
        Processing,
        Processed,
    }
}
