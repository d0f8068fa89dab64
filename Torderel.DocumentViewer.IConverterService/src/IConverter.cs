/*
 * One converter per file type inside the converter service: renders a page, counts pages and
 * opens the file for printing to PDF.
 */
using System;

namespace Torderel.DocumentViewer.IConverterService
{
    public interface IConverter : IDisposable
    {
        ConvertedPage ConvertToImage(ConvertParameter convertParameter);

        int GetPageCount(PageParameter pageParameter);

        IPrintConverterDisposable ForBatchExecution(string filename);
    }
}
