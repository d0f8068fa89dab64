namespace PeldeRel.Dokumentekorb.Public
{
    using System.Collections.Generic;

    /// <summary>
    /// The document tray's import folders (the folders the tray imports documents from).
    /// </summary>
    public interface IImportFolderManager
    {
        IList<ImportFolderDefinition> ImportFolders { get; }

        /// <summary>Whether every folder of the list names a folder that exists (101's watcher work item).</summary>
        bool ContainsValidPath(IList<ImportFolderDefinition> importFolders);
    }
}
