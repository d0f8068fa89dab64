/*
 * Contracts for TIFF handling. A document selects pages, saves a page range to PDF, returns its
 * raw bytes and reports its page count. A page offers chainable corrections, scaling by DPI or to
 * a size, and conversion to bytes as PNG or with a quality setting.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.Utils.Configuration;

namespace Torderel.DocumentViewer.ConverterService.Documents
{
    public interface ITiffDocument : IDisposable
    {
        ITiffPage SelectPage(int pageNumber);

        ITiffDocument SaveToPdf(int startIndex, int length, string filename);

        byte[] GetTiffBytes();

        int GetPageCount();
    }

    public interface ITiffPage
    {
        ITiffPage ApplyOptimizations(IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, object>> optimizations);
        ITiffPage CorrectStrangeDpiValues();
        BitmapSource Scale(int dpi);
        BitmapSource Scale(Size size);
        byte[] Convert(bool usePng, int quality);
        /// <summary>
        /// The page runs one of two callbacks depending on memory use or pixel count at the given
        /// DPI, which lets callers supply the alternative conversion paths.
        /// </summary>
        byte[] IfMemoryConsumptionOrNumberOfPixelIsToHigh(double dpi, Func<ITiffPage, byte[]> thenFunc, Func<ITiffPage, byte[]> elseFunc, double qualityFactor);
        byte[] DecideOnConversionMethod(Size requestedSize, Func<ITiffPage, byte[]> scaleToDpiFunc, Func<ITiffPage, Size, byte[]> scaleToSizeFunc);
        bool SchouldConvertToPng();
        Size GetSize();
        Size GetNormalizedSize(double dpi);
    }
}
