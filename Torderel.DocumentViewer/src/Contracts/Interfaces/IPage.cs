namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Media;
    using System;
    using Torderel.DocumentViewer.Contracts.Enums;

    /// <summary>
    /// Documents can consist of more than one page. This Interface helps keeping all pages together <br/>
    /// </summary>
    /// <remarks>
    ///  -> "implementation of this model to allow access to single pages via the PageFactory PluginPropertyType.PageFactory"<br/>
    /// "implementation of this model to allow access to single pages via the FileDataFactory PluginPropertyType.FileDataFactory"<br/>
    /// </remarks>
    public interface IPage
    {
        /// <summary>
        /// Unique Page ID. 
        /// </summary>
        /// <remarks>
        /// Use this Guid and not the PageIndex to identify a Page for Reference Plugins and other actions
        /// </remarks>
        string Guid { get; }

        /// <summary>
        /// DEPRECATED: Note of the DocumentPart
        /// </summary>
        [Obsolete("use IDocumentPart.Note")]
        string Note { get; }

        /// <summary>
        /// PageIndex is the Page Number
        /// </summary>
        int PageIndex { get; }

        /// <summary>
        /// DEPRECATED: PageWidth in Pixels
        /// </summary>
        /// <remarks>
        /// Kept to not break plugin implementations and as a hint to use ImageSource.Width instead
        /// </remarks>
        [Obsolete("Use ImageSource.Width")]
        int PageWidth { get; }

        /// <summary>
        /// DEPRECATED: PageHeight in Pixels
        /// </summary>
        /// <remarks>
        /// Kept to not break plugin implementations and as a hint to use ImageSource.Height instead
        /// </remarks>
        [Obsolete("Use ImageSource.Height")]
        int PageHeight { get; }

        /// <summary>
        /// returns and sets a list of Markers on this page
        /// </summary>
        IEnumerable<IMarker> Markers { get; set; }
        /// <summary>
        /// returns and sets a list of FullText Markers on this page
        /// </summary>
        IEnumerable<IMarker> FullTextMarkers { get; set; }
        /// <summary>
        /// DEPRECATED: Use FullTextMarkers 
        /// returns and sets a list of fulltext search markers on this page
        /// </summary>
        IEnumerable<IMarker> SearchMarkers { get; set; }

        /// <summary>
        /// returns and sets a list of Annotations on this page
        /// </summary>
        ObservableCollection<IAnnotation> Annotations { get; set; }

        /// <summary>
        /// DEPRECATED: use IDocumentPart.SupportedFormats
        /// </summary>
        [Obsolete("Not supported anymore, use the IDocumentPart.SupportedFormats instead")]
        IEnumerable<FileType> SupportedFormats { get; }

        /// <summary>
        /// Rotation angle of the page
        /// </summary>
        int RotationAngle { get; set; }

        /// <summary>
        /// contenttype: image
        /// </summary>
        ImageSource ImageSource { get; set; }

        /// <summary>
        /// contenttype: thumnail image
        /// </summary>
        ImageSource ThumbnailSource { get; set; }

        /// <summary>
        /// contenttype: invertedcolors
        /// </summary>
        bool IsColorInverted { get; set; }

        /// <summary>
        /// Flag to Indicate the Page should not be edited
        /// </summary>
        bool ReadOnly { get; set; }
        
        /// <summary>
        /// actual Page Number which is display in the GUI
        /// </summary>
        int PageNumber { get; set; }
    }
}
