/*
 * Fluent contract over a GdPicture image. Most setters, adjustments, effects and save calls return
 * the wrapper so they can be chained. Getters return resolution, dimensions, bit depth, page count
 * or encoded bytes. The contract covers multipage TIFF selection and building, PDF creation from
 * images, brightness, contrast, saturation and gamma changes, sharpen and contour effects, and
 * grayscale conversion. The native bitmap is reached only through a callback.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Torderel.DocumentViewer.ConverterService.ApiWrapper
{
    public interface IGdPictureImagingWrapper : IDisposable
    {
        float GetHorizontalResolution();

        float GetVerticalResolution();

        IGdPictureImagingWrapper SetHorizontalResolution (float res);

        IGdPictureImagingWrapper SetVerticalResolution (float res);

        int GetWidth();

        int GetHeight();

        int GetBitDepth();

        IGdPictureImagingWrapper SelectTiffPage(int pageNumber);

        int TiffGetPageCount();

        bool IsMultipageTiff();

        byte[] GetTiffBytes();
        byte[] GetPngBytes();
        byte[] GetJpegBytes(int quality);

        /// <summary>
        /// The native handle is passed to the action instead of being returned, and the wrapper is
        /// returned so chaining continues.
        /// </summary>
        IGdPictureImagingWrapper ExecuteOnHBitmap(Action<IntPtr> action);

        IGdPictureImagingWrapper SetBrightness(int brightness);

        IGdPictureImagingWrapper SetContrast(int brightness);

        IGdPictureImagingWrapper SetSaturation(int saturation);

        IGdPictureImagingWrapper SetGammaCorrection(int gammaCorrection);

        IGdPictureImagingWrapper ApplyFxSharpen();
        IGdPictureImagingWrapper ApplyFxSharpenMore();
        IGdPictureImagingWrapper ApplyFxContour();
        IGdPictureImagingWrapper ApplyFxConnectedContour();
        IGdPictureImagingWrapper ApplyFxEdgeEnhance();

        IGdPictureImagingWrapper ConvertTo8BppGrayScale();

        IGdPictureImagingWrapper PdfCreateFromMultipageTiff(string filename);

        IGdPictureImagingWrapper SaveAsPdf(string filename);

        IGdPictureImagingWrapper TiffCreateMultiPageFromGdPictureImage();
        /// <summary>
        /// Takes another wrapper and appends its image as a page of this wrapper's multipage TIFF.
        /// </summary>
        IGdPictureImagingWrapper TiffAppendPageFromGdPictureImage(IGdPictureImagingWrapper gdPictureImagingWrapper);

        /// <summary>
        /// Exposes the underlying image identifier for code that works with it directly.
        /// </summary>
        int GetImageId();
        IGdPictureImagingWrapper DrawGdPictureImage(Bitmap bitmap, int left, int top, int width, int height, InterpolationMode interpolationMode);
        IGdPictureImagingWrapper SaveAsJpeg(string filePath, int quality);
        IGdPictureImagingWrapper SaveAsPng(string filePath);

        IGdPictureImagingWrapper SaveAsBmp(string filePath);
        IGdPictureImagingWrapper SaveAsGif(string filePath);
        IGdPictureImagingWrapper SaveAsTif(string filePath);
        IGdPictureImagingWrapper SaveAsMultiPageTif(string filePath);
        IGdPictureImagingWrapper SelectPage(int page);
    }
}
