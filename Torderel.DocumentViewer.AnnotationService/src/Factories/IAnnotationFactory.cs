/*
 * Lets callers build an annotation's laid-out control and then render that control to a bitmap,
 * with one factory per annotation type.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.AnnotationService.Factories;

/// <summary>
/// An interface for creating bitmaps from annotations.
/// </summary>
public interface IAnnotationFactory
{
    /// <summary>
    /// Creates a ContentControl that contains an arranged annotation control as well as the annotation's additional information,
    /// should that be requested.
    /// </summary>
    ContentControl CreateContentControl(IAnnotation annotation, double scaleFactor, bool printAdditionalInformation);

    /// <summary>
    /// The default for the optional parameter comes from the type the call is made through, so this
    /// default and the base class's should stay equal.
    /// </summary>
    Bitmap CreateBitmap(ContentControl annotationContentControl, Rect postTransformRect, bool renderWithHighDpi = false);
}
