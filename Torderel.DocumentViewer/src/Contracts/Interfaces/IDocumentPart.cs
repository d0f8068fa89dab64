/*
 * Describes one document part as the viewer sees it: its pages, the per-page dictionaries of
 * markers, full-text markers and annotations, and the file's stream, definition and supported
 * formats. Markers and annotations are held at part level, keyed by page, and the All* properties
 * give the same items as one flat sequence. SetPageAnnotations copies the page-related annotations
 * onto the IPage objects, whose own collections drive display. Rotations and deletions are kept
 * apart as IModifiedPage entries, each pointing back to its IPage.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using System.Collections.Generic;
    using System.IO;

    using Torderel.DocumentViewer.Contracts.Enums;

    /// <summary>
    /// Model which holds all data to display document parts in the document viewer
    /// </summary>
    public interface IDocumentPart
    {
        /// <summary>
        /// Document Parts can consist of one or more pages
        /// </summary>
        IEnumerable<IPage> Pages { get; }

        /// <summary>
        /// Register rotated pages
        /// </summary>
        IList<IModifiedPage> ModifiedPages { get; }

        /// <summary>
        /// Optional. Default = FileGuid
        /// Should be unique
        /// </summary>
        string Guid { get; set; }

        /// <summary>
        /// Sets or returns the note which is shown in the ribbons document list.
        /// This field will remain empty if not informed.
        /// This value should be used when receiving the arguments.
        /// </summary>
        string Note { get;  set; }

        /// <summary>
        /// Anzeige der Metadaten im SearchResultView
        /// </summary>
        IDocumentInfo DocumentInfo { get; set; }

        /// <summary>
        /// Anzeige der Datai-FileDefinition in den Eigenschaften
        /// </summary>
        FileDefinition FileDefinition { get; set; }
        /// <summary>
        /// Holds all Markers
        /// Dictionary Parameter Int: PageNumber
        /// </summary>
        System.Collections.Generic.IDictionary<int, IEnumerable<IMarker>> Markers { get; set; }
        /// <summary>
        /// Holds all Markers from full text plug-ins
        /// Dictionary Parameter Int: PageNumber
        /// </summary>
        System.Collections.Generic.IDictionary<int, IEnumerable<IMarker>> FullTextMarkers { get; set; }
        /// <summary>
        /// DEPRECATED: Use FullTextMarkers
        /// 
        /// Holds all full text Markers from search
        /// Dictionary Parameter Int: PageNumber
        /// </summary>
        System.Collections.Generic.IDictionary<int, IEnumerable<IMarker>> SearchMarkers { get; set; }
        /// <summary>
        /// Holds all Annotations
        /// Dictionary Parameter Int: PageNumber
        /// </summary>
        System.Collections.Generic.IDictionary<int, IEnumerable<IAnnotation>> Annotations { get; set; }
        /// <summary>
        /// Lists all Viewable Fileformats
        /// </summary>
        IList<FileType> SupportedFormats { get; }

        /// <summary>
        /// Returns Stream of Document Part used in external plugin to read pdf fonts
        /// </summary>
        Stream GetDocumentPartStream();

        /// <summary>
        /// Just a shortcut, to not need to know page index for all markers
        /// </summary>
        IEnumerable<IMarker> AllMarkers { get; }

        /// <summary>
        /// Just a shortcut, to not need to know page index for all markers
        /// </summary>
        IEnumerable<IMarker> AllFullTextMarkers { get; }

        /// <summary>
        /// Just a shortcut, to not need to know page index for all markers
        /// </summary>
        IEnumerable<IMarker> AllSearchMarkers { get; }
        /// <summary>
        /// Just a shortcut, to not need to know page index for all markers
        /// </summary>
        IEnumerable<IAnnotation> AllAnnotations { get; }

        /// <summary>
        /// Flag to indikate the DocumentPart has unsaved changes
        /// </summary>
        bool IsDirty { get; set; }

        /// <summary>
        /// Flag to indicate that the document part is readOnly
        /// </summary>
        bool ReadOnly { get; set; }

        /// <summary>
        /// Takes the page as an index. IPage keeps PageIndex apart from the PageNumber shown in the
        /// GUI, so callers should pass the index form here and not the displayed number.
        /// </summary>
        void AddMarker(IMarker marker, int pageIndex);
        /// <summary>
        /// Has the same shape as AddMarker but targets the full-text collection, which replaces the
        /// deprecated SearchMarkers. No adder exists for SearchMarkers.
        /// </summary>
        void AddFullTextMarker(IMarker marker, int pageIndex);

        /// <summary>
        /// Attaches an annotation to a page, like the marker adders do. SetPageAnnotations is the
        /// member that carries part-level annotations over to the pages' display collections.
        /// </summary>
        void AddAnnotation(IAnnotation annotation, int pageIndex);

        /// <summary>
        /// Removal takes only the annotation and no page index, so the item itself has to identify
        /// its entry among all pages.
        /// </summary>
        void RemoveAnnotation(IAnnotation annotation);

        /// <summary>
        /// Takes only the marker, as RemoveAnnotation does. The page it belonged to has to be found
        /// from the marker itself, for example from its PageNumber.
        /// </summary>
        void RemoveMarker(IMarker marker);

        /// <summary>
        /// Counterpart of AddFullTextMarker for the full-text collection; the entry is again
        /// located by the marker alone.
        /// </summary>
        void RemoveFullTextMarker(IMarker marker);

        /// <summary>
        /// Message that will be displayed, if the document is readOnly and the User clicks on "Save"
        /// </summary>
        string ReadOnlyMessage { get; set; }

        /// <summary>
        /// Flag to indicate the readOnly info
        /// </summary>
        bool ReadOnlyMessageVisible { get; set; }

        /// <summary>
        /// Gets if the document part is an attachment. This property is for future use and it is not
        /// implemented yet.
        /// Returns whether the document part is an attachment.
        /// </summary>
        bool IsAttachment { get; }

        /// <summary>
        /// Sets the page related annotations to the pages collection. This collection of pages
        /// is used to display the pages.
        /// </summary>
        void SetPageAnnotations();
    }
}
