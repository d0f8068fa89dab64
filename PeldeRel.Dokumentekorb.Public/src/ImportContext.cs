// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    /// <summary>Where documents handed to the automations were imported from.</summary>
    public enum ImportContext
    {
        /// <summary>Imported by the tray itself (import folder, drag and drop).</summary>
        DocTray,

        /// <summary>Brought in by the scanning service.</summary>
        ScanningService,
    }
}
