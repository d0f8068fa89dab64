/*
 * Renders HTML (a file or a stream) to a PDF file through the EVO HTML-to-PDF converter. That
 * converter is a paid renderer that is not present here, so every call fails with
 * NotSupportedException and the callers' fallbacks run.
 */
using System;
using System.IO;
using Torderel.DocumentViewer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.ApiWrapper
{
    public static class EvoHtmlToPdfWrapper
    {
        public static void HtmlToPdf(string htmlFile, string pdfFile, bool landscape)
        {
            using (new TraceScope(EvoHtmlToPdfWrapperModule.HtmlToPdf, $"htmlFile: {htmlFile}"))
            {
                throw new NotSupportedException("The EVO HTML-to-PDF renderer is not available here.");
            }
        }

        public static void HtmlToPdf(Stream htmlStream, string pdfFile, bool landscape)
        {
            using (new TraceScope(EvoHtmlToPdfWrapperModule.HtmlToPdf, $"pdfFile: {pdfFile}"))
            {
                throw new NotSupportedException("The EVO HTML-to-PDF renderer is not available here.");
            }
        }
    }
}
