/*
 * A selectable highlight rectangle on a page, used for full-text and search hits. It keeps the
 * rectangle in absolute page coordinates together with the page size they refer to, and also as
 * fractions from 0.0 to 1.0, so GetRenderedAbsoluteRect can map it onto any rendered image size.
 * For example, a relative X of 0.25 corresponds to pixel 200 on an image 800 pixels wide.
 * Rectangle ignores rotation, so the page's RotationAngle has to be handled separately when
 * drawing.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using System.Windows;

    using Torderel.DocumentViewer.Contracts.Enums;

    /// <summary>
    /// Model to show a text part as a Marker in the image <br/>
    /// A certain Part in the document will be marked Visible with a little rectangle <br/>
    /// This plugin is part of the Fullstring search <br/>
    /// Used for highlight text search parts in image
    /// </summary>
    public interface IMarker : ISelectable
    {
        /// <summary>
        /// Page number of the marker
        /// </summary>
        int PageNumber { get; set; }

        /// <summary>
        /// Marks the marker if the page number should be visible or not
        /// </summary>
        bool PageNumberVisible { get; set; }

        /// <summary>
        /// Identifier string of the marker. The interface gives it no setter, so callers can read
        /// it but not change it.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Marker type
        /// </summary>
        MarkerType Type { get; }

        /// <summary>
        /// Some Markers have a degree of confidence
        /// </summary>
        MarkerConfidence Confidence { get; }

        /// <summary>
        /// Size of the Page for this Marker
        /// </summary>
        Size PageSize { get; }

        /// <summary>
        /// LF or CR
        /// </summary>
        MarkerCursorPosition CursorPosition { get; }

        /// <summary>
        /// Gets the MarkerRectangle without any rotation
        /// </summary>
        Rect Rectangle { get; }

        /// <summary>
        /// Gets relative Rect from 0.0 to 1.0
        /// </summary>
        Rect RelativeRectangle { get; }

        /// <summary>
        /// MarkerTyp FULLTEXT and IMAGE_FILES can scale their output to another dimension via this method
        /// </summary>
        /// <param name="imageSizeToRenderTo">Size to resize the output to</param>
        /// <returns>int32 Rect</returns>
        Int32Rect GetRenderedAbsoluteRect(Size imageSizeToRenderTo);

        /// <summary>
        /// Name of the Marker
        /// </summary>
        string MarkerName { get; }

        /// <summary>
        /// Value of the Marker
        /// </summary>
        string MarkerValue { get; }

        /// <summary>
        /// Description of the Marker
        /// </summary>
        string MarkerDescription { get; }

        /// <summary>
        /// Shown tooltip for the marker. If null or empty, the default representation based on the
        /// marker type will be used.
        /// </summary>
        string ToolTip { get; }
    }
}
