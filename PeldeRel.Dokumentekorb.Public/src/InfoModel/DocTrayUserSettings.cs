// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public.InfoModel
{
    /// <summary>The tray settings of one user that the import reads.</summary>
    public class DocTrayUserSettings
    {
        /// <summary>Whether an imported file of several pages becomes a container.</summary>
        public bool AutoCreateContainer { get; set; }

        /// <summary>Whether imported files are split into single pages; null: not set (the import splits).</summary>
        public bool? SplitImportFiles { get; set; }
    }
}
