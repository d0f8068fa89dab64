/*
 * Serves a WCF contract that renders document pages to images, counts pages, extracts attachments
 * and turns XML invoices into HTML. The behaviour makes one instance serve every call, so its
 * fields live across requests. ConvertToImage and GetPageCount both go through a one-entry cache
 * that keeps the converter for the last file name, so consecutive calls on the same file reuse it.
 * Invoice work goes to a lazily created XslWrapper. Dispose releases the cached converter and that
 * wrapper.
 */
using System;
using System.ServiceModel;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.ConverterService.ApiWrapper.Xsl;
using Torderel.DocumentViewer.ConverterService.Extensions;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;

namespace Torderel.DocumentViewer.ConverterService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ImageConverter : IImageConverter, IDisposable
    {
        /// <summary>
        /// Builds a converter for a page parameter; the public constructor uses ConverterFactory,
        /// and the internal one lets another factory be passed in.
        /// </summary>
        private readonly Func<PageParameter, IConverter> _converterFactory;
        /// <summary>
        /// File name and converter of the most recent request; together they form the one-entry
        /// cache that GetConverterFromCacheOrCreateNew reads and replaces.
        /// </summary>
        private string _lastFile;
        private IConverter _lastConverter;
        private XslWrapper _xslWrapper;
        /// <summary>
        /// Created on first use, so the wrapper is only built when an invoice method is called, and
        /// Dispose skips it if it never was.
        /// </summary>
        private XslWrapper XslWrapper => _xslWrapper ?? (_xslWrapper = new XslWrapper());

        public ImageConverter() : this(new ConverterFactory(false).CreateInstance)
        {
        }

        internal ImageConverter(Func<PageParameter, IConverter> converterFactory)
        {
            _converterFactory = converterFactory;
        }

        private IConverter GetConverter(PageParameter pageParameter)
        {
            return _converterFactory.Invoke(pageParameter);
        }

        /// <summary>
        /// Converts the Document to Image
        /// </summary>
        /// <param name="convertParameter">Parameter for the Conversion</param>
        /// <returns>Bitmap Object of the converted Page</returns>
        public ConvertedPage ConvertToImage(ConvertParameter convertParameter)
        {
            using (var ts = new Torderel.Framework.Diagnostics.RealTimeTracing.TraceScope(ImageConverterModule.ConvertToImage, $"ImageConverter ConvertToImage PageNumber:{convertParameter?.PageNumber}"))
            {
                convertParameter.Validate();
                var converter = GetConverterFromCacheOrCreateNew(convertParameter.PageParameter);
                // Tells the analyzer which file and page are being worked on, ahead of the
                // conversion that may save intermediate files through it.
                AnalyzerHelper.SetCurrentPageDirectory(convertParameter.PageParameter.FileName, convertParameter.PageNumber);
                var convertedPage = converter.ConvertToImage(convertParameter);
                if (convertedPage.PdfAnnotations == null) return convertedPage;
                // Author and content of every annotation are cut to at most 8192 characters before
                // the page is returned over the service.
                foreach (var pdfAnnotation in convertedPage.PdfAnnotations)
                {
                    pdfAnnotation.Content = TruncateToMatchWcfMaxStringContentLength(pdfAnnotation.Content);
                    pdfAnnotation.Author = TruncateToMatchWcfMaxStringContentLength(pdfAnnotation.Author);
                }

                ts.Done();
                return convertedPage;
            }
        }

        /// <summary>
        /// Reuses the converter only when the file name equals the last one and a converter is
        /// held. Any other name builds a new converter and caches it, so alternating between two
        /// files builds a new converter on every call.
        /// </summary>
        private IConverter GetConverterFromCacheOrCreateNew(PageParameter pageParameter)
        {
            using (new Torderel.Framework.Diagnostics.RealTimeTracing.TraceScope(ImageConverterModule.ConvertToImage,$"ImageConverter GetConverterFromCacheOrCreateNew"))
            {
                IConverter converter;
                if (_lastFile == pageParameter.FileName && _lastConverter != null)
                {
                    converter = _lastConverter;
                }
                else
                {
                    // Built before the name is kept, so a type without a converter leaves the
                    // cache as it was instead of pairing its file with the last file's converter.
                    converter = GetConverter(pageParameter);
                    _lastFile = pageParameter.FileName;
                    _lastConverter = converter;
                }
                return converter;
            }

        }

        private static string TruncateToMatchWcfMaxStringContentLength(string s)
        {
            // Null, empty and strings of up to 8191 characters come back as they are. Longer ones
            // keep their first 8192 characters, so a 10000-character comment becomes 8192
            // characters and one of exactly 8192 keeps its full text.
            if (string.IsNullOrEmpty(s) || s.Length < 8192)
                return s;
            return s.Substring(0, 8192);
        }

        /// <summary>
        /// returns pagecount of the documents
        /// </summary>
        /// <param name="pageParameter">parameter for Creation of the converter</param>
        /// <returns>number of pages</returns>
        public int GetPageCount(PageParameter pageParameter)
        {
            pageParameter.Validate();
            // Counts pages with the cached or newly built converter, which a later ConvertToImage
            // for the same file then reuses.
            AnalyzerHelper.SetCurrentDocumentDirectory(pageParameter?.FileName);
            return GetConverterFromCacheOrCreateNew(pageParameter).GetPageCount(pageParameter);
        }

        /// <summary>
        /// Extract attachments from file
        /// </summary>
        public ExtractAttachmentsResult ExtractAttachments(string filename, FileType fileType)
        {
            return AttachmentExtractionHelper.ExtractAttachments(filename, fileType);
        }

        /// <summary>
        /// Converts XML invoice to html
        /// </summary>
        public bool ConvertXmlInvoiceToHtml(string filePath, string outputFilePath )
        {
            using (var ts = new Torderel.Framework.Diagnostics.RealTimeTracing.TraceScope(ImageConverterModule.ConvertXmlInvoiceToHtml, "filePath, outputFilePath"))
            {
                if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath))
                {
                    ts.Done();
                    return false;
                }

                var isConverted = XslWrapper.ConvertXmlInvoiceToHtml(filePath, outputFilePath);
                ts.Done();
                return isConverted;
            }
        }

        public bool XInvoiceToHtmlSupported()
        {
            using (var ts = new Torderel.Framework.Diagnostics.RealTimeTracing.TraceScope(ImageConverterModule.XInvoiceToHtmlSupported, string.Empty))
            {
                // Reading the flag creates the wrapper if none exists yet.
                var isEnabled = XslWrapper.XmlToHtmlConvertEnabled;
                ts.Done();
                return isEnabled;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _lastConverter?.Dispose();
                _xslWrapper?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }
    }
}
