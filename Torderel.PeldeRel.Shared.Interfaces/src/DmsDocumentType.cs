namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// The type of a DMS document.
    /// </summary>
    public enum DmsDocumentType
    {
        /// <summary>
        /// No document type.
        /// </summary>
        None = -1,

        /// <summary>
        /// An image file.
        /// </summary>
        ImageFile = 0,

        /// <summary>
        /// A scanned document.
        /// </summary>
        Scan = 2,

        /// <summary>
        /// An application file.
        /// </summary>
        ApplicationFile = 1,

        /// <summary>
        /// A structured document.
        /// </summary>
        StructuredDocument = 3,

        /// <summary>
        /// A linked document.
        /// </summary>
        LinkedDocument = 14,
    }
}
