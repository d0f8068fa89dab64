/*
 * Supplies the shared half of every annotation factory. A concrete factory builds a laid-out
 * ContentControl whose outer Grid has one row for the annotation and one for optional extra
 * information. CreateBitmap then renders that control at 300 DPI, or 600 DPI on request, and turns
 * the result into a System.Drawing bitmap by way of an in-memory PNG.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Bitmap = System.Drawing.Bitmap;
using Size = System.Windows.Size;

namespace Torderel.DocumentViewer.AnnotationService.Factories;

/// <summary>
/// A base class for <see cref="IAnnotationFactory"/> implementations.
/// </summary>
public abstract class AnnotationFactoryBase : IAnnotationFactory
{
    public abstract ContentControl CreateContentControl(IAnnotation annotation, double scaleFactor, bool printAdditionalInformation);

    public Bitmap CreateBitmap(ContentControl annotationContentControl, Rect postTransformRect, bool renderWithHighDpi = false)
    {
        RenderTargetBitmap renderTargetBitmap;

        if (renderWithHighDpi)
        {
            // Pixel size is the rect in device-independent units times 3.125, doubled for high
            // DPI, with the cast dropping any fraction. A 100 by 50 rect gives 312 by 156 pixels
            // at 300 DPI, or 625 by 312 at 600 DPI.
            renderTargetBitmap = new RenderTargetBitmap((int)(postTransformRect.Width * DpiMultiplierForVisuals * 2),
                (int)(postTransformRect.Height * DpiMultiplierForVisuals * 2),
                TargetDpi * 2,
                TargetDpi * 2,
                System.Windows.Media.PixelFormats.Pbgra32);
            renderTargetBitmap.Render(annotationContentControl);
        }
        else
        {
            renderTargetBitmap = new RenderTargetBitmap((int)(postTransformRect.Width * DpiMultiplierForVisuals),
                (int)(postTransformRect.Height * DpiMultiplierForVisuals),
                TargetDpi,
                TargetDpi,
                System.Windows.Media.PixelFormats.Pbgra32);
            renderTargetBitmap.Render(annotationContentControl);
        }

        Bitmap result;
        // The WPF render result is encoded as PNG and decoded again because WPF bitmaps and
        // System.Drawing bitmaps are separate types with no direct conversion.
        using (var stream = new MemoryStream())
        {
            var encoder = new PngBitmapEncoder();
            var frame = BitmapFrame.Create(renderTargetBitmap);
            frame.TryFreeze();

            encoder.Frames.Add(frame);
            encoder.Save(stream);

            using (var decoded = new Bitmap(stream))
            {
                result = new Bitmap(decoded);
                result.SetResolution(decoded.HorizontalResolution, decoded.VerticalResolution);
            }
            frame = null;
            renderTargetBitmap.Clear();
        }

        renderTargetBitmap = null;

        return result;
    }

    protected static ContentControl SetupAnnotationControl(IAnnotation annotation, Grid outerGrid) => new()
    {
        DataContext = annotation,
        Content = outerGrid,
    };

    protected static Grid SetupOuterGrid()
    {
        var grid = new Grid();
        var innerControlRow = new RowDefinition();
        var additionalInformationRow = new RowDefinition();

        grid.RowDefinitions.Add(innerControlRow);
        grid.RowDefinitions.Add(additionalInformationRow);

        return grid;
    }

    /// <summary>
    /// A WPF unit is 1/96 inch, so this is 300 DPI. It matches the pixel multiplier below, which
    /// keeps content at its logical size in inches.
    /// </summary>
    private const double TargetDpi = 96 * 3.125;
    private const double DpiMultiplierForVisuals = 3.125;
}
