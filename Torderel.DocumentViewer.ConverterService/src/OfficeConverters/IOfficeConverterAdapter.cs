/*
 * Contract for a disposable office-file converter that counts pages, renders one page to a TIFF
 * file at a DPI, and saves a page range to PDF.
 */
using System;

#pragma warning disable CS1591

namespace Torderel.DocumentViewer.ConverterService.OfficeConverters
{
    public interface IOfficeConverterAdapter : IDisposable
    {
        int GetPageCount();

        void SaveToTiffFile(string tiffFile, int dpi, int pageIndex);

        void SaveToPdfFile(int startIndex, int lenght, string outPutFile);
    }
}
