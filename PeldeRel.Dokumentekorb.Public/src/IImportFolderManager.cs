namespace PeldeRel.Dokumentekorb.Public
{
    using System.Collections.Generic;

    /// <summary>
    /// The document tray's import folders (the folders the tray imports documents from).
    /// </summary>
    public interface IImportFolderManager
    {
        IList<ImportFolderDefinition> ImportFolders { get; }
    }
}
