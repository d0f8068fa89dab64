namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System;

    /// <summary>
    /// DmsClassicRepositoryEntry class
    /// </summary>
    public class DmsClassicRepositoryEntry
    {
        /// <summary>
        /// Gets or sets the unique document identifier.
        /// </summary>
        /// <value>
        /// The unique document identifier.
        /// </value>
        public Guid UniqueDokId { get; set; }

        /// <summary>
        /// Gets or sets the document identifier.
        /// </summary>
        /// <value>
        /// The document identifier.
        /// </value>
        public int DocumentId { get; set; }

        /// <summary>
        /// Gets or sets the modify date.
        /// </summary>
        /// <value>
        /// The modify date.
        /// </value>
        public DateTime ModifyDate { get; set; }

        /// <summary>
        /// Gets or sets the archive status.
        /// </summary>
        /// <value>
        /// The archive status.
        /// </value>
        public short Archive { get; set; }
    }
}
