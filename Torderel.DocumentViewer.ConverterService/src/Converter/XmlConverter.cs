/*
 * Turns an XML file that carries its own stylesheet into PDF, then reuses the PDF path for
 * display, printing and page counting. The file text is cleaned of repeated copies of its first
 * tag and used twice: once as the XSLT and once as the input. The resulting HTML is converted to
 * PDF by the EVO wrapper. On any failure the input is instead converted through Aspose.Words into
 * a PDF at the same path. Each public operation converts the whole XML again into a fresh PDF path
 * obtained from the injected generator.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.DocumentViewer.ConverterService.Documents;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.Converter
{
    public class XmlConverter : ConverterBase
    {
        /// <summary>
        /// Called with ".pdf" to get the path of each intermediate PDF.
        /// </summary>
        private readonly Func<string, string> _filepathGenerator;

        public XmlConverter(Func<string, string> filepathGenerator)
        {
            _filepathGenerator = filepathGenerator;
        }

        public override ConvertedPage ConvertToImage(ConvertParameter convertParameter)
        {
            using var xmlConvert = new TraceScope(XmlConverterModule.ConvertToImage, $"convertParameter PageNumber:{convertParameter?.PageNumber}");
            var resultFile = _filepathGenerator(".pdf");
            ConvertToPdf(convertParameter.PageParameter.FileName, resultFile);
            // This changes the caller's parameter object: afterwards FileName points to the
            // generated PDF, not the XML file.
            convertParameter.PageParameter.FileName = resultFile;
            // RequestedSize is reset to the default (0, 0) size before the page is rendered from
            // the PDF.
            convertParameter.RequestedSize = new System.Windows.Size();
            // A new PdfConverter with its default factory renders the page from the generated PDF.
            return new PdfConverter().ConvertToImage(convertParameter);
        }


        public override IPrintConverterDisposable ForBatchExecution(string filename)
        {
            // The file name is not used; each wrapper call receives its input path directly.
            return new PrintConverterDisposable(_filepathGenerator);
        }

        private class PrintConverterDisposable : IPrintConverterDisposable
        {
            private readonly Func<string, string> _pathGen;

            public PrintConverterDisposable(Func<string, string> pathGen)
            {
                _pathGen = pathGen;
            }

            public void Dispose()
            {
            }

            public void ConvertToPdf(int startIndex, int pageCount, string intputFile, string outputFile)
            {
                // Every call converts the entire XML again before the requested range is copied.
                var resultFile = _pathGen(".pdf");
                XmlConverter.ConvertToPdf(intputFile, resultFile);
                new PdfDocument(resultFile).SaveInto(startIndex, pageCount, outputFile).Dispose();
            }

            public int GetPageCount(PageParameter pageParameter)
            {
                // Counting pages requires a full conversion. The parameter's FileName is then
                // overwritten with the generated PDF path.
                var resultFile = _pathGen(".pdf");
                XmlConverter.ConvertToPdf(pageParameter.FileName, resultFile);
                pageParameter.FileName = resultFile;
                return new PdfConverter().GetPageCount(pageParameter);
            }
        }

        /// <summary>
        /// Reads characters up to and including the first '&gt;' as the "declaration". Every later
        /// exact copy of it is replaced by a space, and it is put back once in front. For example,
        /// with the declaration &lt;?xml version="1.0"?&gt; and a second copy further down, only
        /// the leading one remains.
        /// </summary>
        private static string RemoveRedundantXmlDeclarationTags(string inputFilename)
        {
            using (var textReader = EncodingHelper.GetTextReader(inputFilename))
            {
                var declaration = "";
                var charArray = new char[1];
                do
                {
                    // The slot is reset before each read, so a read that returns no character at
                    // the end of the stream appends a space instead of repeating the previous
                    // character.
                    charArray[0] = ' ';
                    textReader.ReadBlock(charArray, 0, 1);
                    declaration += charArray[0].ToString();
                } while (!charArray[0].Equals('>') && !textReader.EndOfStream);

                var xmlRest = textReader.ReadToEnd().Replace(declaration, " ");
                return declaration + xmlRest;
            }
        }


        /// <summary>
        /// The trace scope stays open for both the transform path and the fallback, so errors from
        /// the first attempt are recorded in it.
        /// </summary>
        private static void ConvertToPdf(string inputFilename, string outputFile)
        {
            using (var convertXmlToPdfTraceScope = new DispatchedTraceScope(XmlConverterModule.ConvertToPdf, "Exception while processing xml with embedded xsl"))
            {
                try
                {
                    var inputxml = RemoveRedundantXmlDeclarationTags(inputFilename);
                    using (var xmlStream = new StringReader(inputxml))
                    using (var xsltStream = new StringReader(inputxml))
                    using (var htmlStream = new MemoryStream())
                    {
                        var xslCompiledTransform = new XslCompiledTransform();

                        // DTDs are parsed, and with XmlResolver null no external resources are
                        // fetched. Whitespace-only nodes are dropped, character checking is off,
                        // and CloseInput closes each StringReader with its XmlReader.
                        var readerSettings = new XmlReaderSettings
                        {
                            DtdProcessing = DtdProcessing.Parse,
                            XmlResolver = null,
                            IgnoreWhitespace = true,
                            CheckCharacters = false,
                            CloseInput = true
                        };
                        using (var convertXmlToHtml = new TraceScope(XmlConverterModule.ConvertToPdf, "#Analyze converts xml to htmlStream"))
                        using (var readStream = XmlReader.Create(xsltStream, readerSettings))
                        using (var xmlToHtmlReadStream = XmlReader.Create(xmlStream, readerSettings))
                        {
                            xslCompiledTransform.Load(readStream);
                            xslCompiledTransform.Transform(xmlToHtmlReadStream, null, htmlStream);
                            ProblemAnalyzer.ConversionProcessProblemAnalyzerInService.SaveStreamToTempFile(htmlStream, "XmlConverter.ConvertToPdf", "xml to html", "html");
                        }

                        // Rewinds the stream, because the transform leaves its position at the end
                        // and the HTML must be read from the start.
                        htmlStream.Seek(0, SeekOrigin.Begin);
                        EvoHtmlToPdfWrapper.HtmlToPdf(htmlStream, outputFile, false);
                    }
                }
                catch (Exception e)
                {
                    // Any failure while reading, transforming or converting lands here. The Aspose
                    // licence is set up before Aspose.Words is used to write a PDF from the input
                    // file to the same output path.
                    convertXmlToPdfTraceScope.TraceError(e);
                    AsposeLicence.Instance.SetupLicence();
                    AsposeTxtConverterAdapter.BuildDocumentFromText(inputFilename).Save(outputFile, Aspose.Words.SaveFormat.Pdf);
                    ProblemAnalyzer.ConversionProcessProblemAnalyzerInService.CopyConvertedFileToTemp(outputFile, "XmlConverter.ConvertToPdf", "Exception while processing xml with embedded xsl");
                }
            }
        }
    }
}
