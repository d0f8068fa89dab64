/*
 * Fluent contract over a GdPicture PDF. It covers page selection and cloning, rendering the
 * selected page to an image wrapper at a DPI, and reading page width, height and rotation.
 * Annotation and embedded-file getters take an index paired with the matching count method. Print
 * setup, image insertion and drawing calls return the wrapper for chaining, and GetGdPicturePdf
 * exposes the underlying object.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using TorderelGdPicture;
using System.Windows;

namespace Torderel.DocumentViewer.ConverterService.ApiWrapper
{
    public interface IGdPicturePdfWrapper : IDisposable
    {
        int GetPageCount();

        IGdPictureImagingWrapper RenderPageToGdPictureImage(float dpi);

        float GetPageWidth();

        float GetPageHeight();

        int GetPageRotation();

        IGdPicturePdfWrapper SelectPage(int pageNumber);

        /// <summary>
        /// Copies the given page of another wrapper's document into this one.
        /// </summary>
        IGdPicturePdfWrapper ClonePage(IGdPicturePdfWrapper gdPicturePdfWrapper, int pageNumber);

        IGdPicturePdfWrapper SaveToFile(string filename);

        int GetAnnotationCount();

        string GetAnnotationContents(int i);

        Rect GetAnnotationRect(int i);

        string GetAnnotationTitle(int i);

        Color GetAnnotationColor(int i);

        string GetAnnotationSubType(int i);

        int GetEmbeddedFileCount();

        string GetEmbeddedFileName(int i);

        byte[] ExtractEmbeddedFile(int i);

        string GetEmbeddedFileModificationDate(int i);

        string GetEmbeddedFileDescription(int i);

        GdPicturePDF GetGdPicturePdf();

        IGdPicturePdfWrapper PrintSetPrinterSettings(PrinterSettings printerSettings);

        IGdPicturePdfWrapper PrintSetFromToPage(int fromPage, int toPage);

        IGdPicturePdfWrapper PrintFit();

        IGdPicturePdfWrapper AddImageFromGdPictureImage(IGdPictureImagingWrapper gdPictureImagingWrapper);
        IGdPicturePdfWrapper SetMeasurementUnitToPoint();

        /// <summary>
        /// The unit and origin settings determine how later DrawImage coordinates are read.
        /// </summary>
        IGdPicturePdfWrapper SetOriginTopLeft();

        IGdPicturePdfWrapper DrawImage(Bitmap bitmap, float dstX, float dstY, float width, float height);
    }
}
