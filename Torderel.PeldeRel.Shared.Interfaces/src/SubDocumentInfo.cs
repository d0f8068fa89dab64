namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    /// <summary>
    /// Encapsulates the information of where a document lies within an external file's structure.
    /// </summary>
    public sealed class SubDocumentInfo
    {
        /// <summary>
        /// An IDmsDocument instance of the second level of the external file's structure, i.e. containing the whole document.
        /// </summary>
        public IDmsDocument ParentFolder { get; set; }

        /// <summary>
        /// An integer that is the number in the sequential order of the document within the referenced external file's structure's parent folder's level.
        /// </summary>
        public int LeafPosition { get; set; }
    }
}
