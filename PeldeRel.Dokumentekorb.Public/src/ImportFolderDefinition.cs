namespace PeldeRel.Dokumentekorb.Public
{
    /// <summary>
    /// One import folder of the document tray: its path and what becomes of the INDI files found there.
    /// </summary>
    public class ImportFolderDefinition
    {
        public string Path { get; set; }

        public ImportBehavior ImportBehavior { get; set; }

        /// <summary>The file masks of the files imported from the folder (null: all; 101's watcher work item).</summary>
        public string[] FileMasks { get; set; }
    }
}
