/*
 * An open file for printing: writes a page range to a PDF file and counts the pages.
 */
using System;

namespace Torderel.DocumentViewer.IConverterService
{
    public interface IPrintConverterDisposable : IDisposable
    {
        void ConvertToPdf(int startIndex, int pageCount, string inputFile, string outputFile);

        int GetPageCount(PageParameter pageParameter);
    }
}
