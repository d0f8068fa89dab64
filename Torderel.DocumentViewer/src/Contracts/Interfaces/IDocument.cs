using System.Collections;
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    /// <summary>
    /// Interface für Document
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// Occurs when [page rotated].
        /// </summary>
        event PageRotatedEventHandler PageRotated;

        /// <summary>
        /// Gets <see cref="IEnumerable{IDocumentPart}" /> in the document.
        /// </summary>
        IEnumerable<IDocumentPart> DocumentParts { get; }

        /// <summary>
        /// Gets the Dokument Id.
        /// </summary>
        int DokID { get; }

        /// <summary>
        /// Gets der Stempel.
        /// </summary>
        Stempel Stempel { get; }

        /// <summary>
        /// Gets list of marker.
        /// </summary>
        IEnumerable Markers { get; }

        /// <summary>
        /// Liste der Fulltext Marker
        /// </summary>
        IEnumerable FullTextMarkers { get; }

        /// <summary>
        /// Liste der Suchmarker
        /// </summary>
        IEnumerable SearchMarkers { get; }

        /// <summary>
        /// Gets collection of annotations.
        /// </summary>
        IEnumerable Annotations { get; }

        /// <summary>
        /// Gets the guid identifying the document in the elba database
        /// </summary>
        string BelegGuid { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty (has unsaved changes).
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        bool IsDirty { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is read-only.
        /// </summary>
        /// <value><c>true</c> if this instance is read-only; otherwise, <c>false</c>.</value>
        bool ReadOnly { get; set; }
    }
}
