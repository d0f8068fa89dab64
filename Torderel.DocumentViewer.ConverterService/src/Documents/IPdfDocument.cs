/*
 * Contract for a loaded PDF. It provides the page count, attachments and annotations, and
 * rendering of one page to a TIFF document at a DPI with an optional size that defaults to 0 by 0.
 * Print-fit and page-range saves return a PDF document so calls can be chained.
 */
using Torderel.DocumentViewer.IConverterService;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows;

namespace Torderel.DocumentViewer.ConverterService.Documents
{
    public interface IPdfDocument : IDisposable
    {
        int GetPageCount();
        IEnumerable<AttachmentResult> GetAttachments();
        IEnumerable<PdfAnnotation> GetAnnotations();
        ITiffDocument GeTiffDocumentFromPage(int pageNumber, int dpi, Size size = default(Size));
        IPdfDocument PrintFit(PrinterSettings printerSettings);
        IPdfDocument SaveInto(int startIndex, int count, string output);
    }
}
