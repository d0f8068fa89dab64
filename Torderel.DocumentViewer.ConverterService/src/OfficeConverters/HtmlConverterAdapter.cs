/*
 * Lets an HTML document be handled like an office document. It converts the HTML to PDF first,
 * then hands page counting, TIFF rendering and PDF extraction to the resulting PDF adapter, which
 * this adapter owns and disposes.
 */
using System.Drawing.Imaging;
using System.IO;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.ConverterService.Documents;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;

namespace Torderel.DocumentViewer.ConverterService.OfficeConverters
{
    public class HtmlConverterAdapter : IOfficeConverterAdapter
    {
        private readonly IPdfDocument _pdfAdapter;

        public HtmlConverterAdapter(IPdfDocument pdfAdapter)
        {
            _pdfAdapter = pdfAdapter;
        }

        public static HtmlConverterAdapter FromFile(string filename, System.Func<string, string> filepathGenerator)
        {
            // Asks the generator for a path with the .pdf extension, writes the converted PDF
            // there and only then opens it.
            var convertedPath = filepathGenerator(".pdf");
            EvoHtmlToPdfWrapper.HtmlToPdf(filename, convertedPath, false);
            return new HtmlConverterAdapter(new PdfDocument(convertedPath));
        }

        public int GetPageCount()
        {
            return _pdfAdapter.GetPageCount();
        }

        public void SaveToTiffFile(string tiffFile, int dpi, int pageIndex)
        {
            // pageIndex is zero-based while the PDF adapter counts pages from one, so pageIndex 0
            // renders page 1.
            using (var tiffDocument = _pdfAdapter.GeTiffDocumentFromPage(pageIndex+1, dpi))
            {
                using (new Torderel.Framework.Diagnostics.RealTimeTracing.TraceScope(HtmlConverterAdapterModule.SaveToTiffFile,
                    "#Analyze after_pdfAdapter.GeTiffDocumentFromPage then writes to bytes"))
                {
                    File.WriteAllBytes(tiffFile, tiffDocument.GetTiffBytes());
                    // The TIFF bytes are produced a second time for the diagnostic copy.
                    ConversionProcessProblemAnalyzer.SaveFileToTemp(tiffDocument.GetTiffBytes(), "HtmlConverterAdapter.SaveToTiffFile", ImageFormat.Tiff);
                }
            }
        }


        public void SaveToPdfFile(int startIndex, int count, string filename)
        {
            _pdfAdapter.SaveInto(startIndex, count, filename);
        }

        public void Dispose()
        {
            _pdfAdapter.Dispose();
        }
    }
}
