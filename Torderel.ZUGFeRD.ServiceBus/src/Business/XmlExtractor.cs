/*
 * Opens a PDF, accepts it only when its XMP metadata declares PDF/A part 3, and keeps it for a
 * later extraction step. ExtractXml then parses that metadata and finds the ZUGFeRD version by
 * matching the metadata's prefix and namespace URI against scenarios.xml beside the assembly. It
 * then reads the embedded invoice file whose name the metadata gives. The calls go in the order
 * LoadPdfA, ExtractXml, Dispose, and they share the loaded PDF and the metadata string as instance
 * state. Services are taken from the work item on first use.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using PeldeRel.Imaging.ImageProcessing;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.Interface.OpCodes.Modules;
using Torderel.ZUGFeRD.ServiceBus.BusinessObjects;
using Torderel.ZUGFeRD.ServiceBus.Business.Helper;
using Torderel.ZUGFeRD.ServiceBus.Tracing;

namespace Torderel.ZUGFeRD.ServiceBus.Business
{
    /// <summary>
    /// Class for extracting the XML from PDF/A-3 documents.
    /// </summary>
    public class XmlExtractor : IDisposable
    {
        private WorkItem workItem;
        private IBenchmarkTraceService benchmarkTraceService;
        private IPdfFile PDF { get; set; }
        /// <summary>
        /// Resolved from the work item's services on first access and then cached; both lazy
        /// properties rely on workItem, which Dispose can clear.
        /// </summary>
        private IBenchmarkTraceService BenchmarkTraceService => benchmarkTraceService ??= workItem.Services.Get<IBenchmarkTraceService>();
        private IImageFileManager imageFileManager;

        private IImageFileManager ImageFileManager => imageFileManager ??= workItem.Services.Get<IImageFileManager>();
        /// <summary>
        /// Raw metadata text of the last PDF given to LoadPdfA, stored even when that PDF is then
        /// rejected; ExtractXml parses it.
        /// </summary>
        internal string pdfMetaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlExtractor"/> class.
        /// </summary>
        /// <param name="workItem"></param>
        public XmlExtractor(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Determines if the PDF is PDF/A-3; If so, the private Member PDF is set.
        /// </summary>
        /// <param name="filename">Name of the pdf file to check and load</param>
        /// <returns>Returns if the PDF is PDF/A-3 and therefore valid for later XML Extraction</returns>
        public bool LoadPdfA(string filename)
        {
            using var trace = BenchmarkTraceService.TraceScope(nameof(LoadPdfA));
            IPdfFile pdf = ImageFileManager.LoadPdfFromFile(filename, false);
            {
                if (pdf == null)
                {
                    Tracer.Warning(Namespace.TraceCategory, "PDF {0} could not be opened.", filename);
                    return false;
                }

                pdfMetaData = pdf.MetaData;
                if (string.IsNullOrWhiteSpace(pdfMetaData))
                {
                    Tracer.Information(Namespace.TraceCategory, "No MetaData could be extracted");
                    pdf.Dispose();
                    return false;
                }

                // Two literal forms are accepted: the attribute form pdfaid:part="3" and the
                // element form <pdfaid:part>3<. Matching is plain text, so other spacing or
                // quoting is not recognised.
                if (pdfMetaData.Contains("pdfaid:part=\"3\"") || pdfMetaData.Contains("<pdfaid:part>3<"))
                {
                    // Only an accepted PDF is kept for extraction; a rejected one is disposed
                    // below, and ExtractXml requires PDF to be set.
                    PDF = pdf;
                    Tracer.Information(Namespace.TraceCategory, "PDF {0} is a PDF/A-3 Document.", filename);
                    return true;
                }
                
                Tracer.Information(Namespace.TraceCategory, "PDF {0} is NOT a PDF/A-3 Document.", filename);
                pdf.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Extracts the XML from the PDF.
        /// </summary>
        /// <returns></returns>
        public XmlExtract ExtractXml()
        {
            using var trace = BenchmarkTraceService.TraceScope(nameof(ExtractXml));
            { 
                // Throws unless an earlier LoadPdfA call returned true.
                Guard.MemberNotNull(PDF, nameof(PDF));

                // Parsing yields prefix, namespace URI, document file name and conformance level;
                // an Unknown version ends extraction with null.
                var xmlExtract = XmlExtract.Create(pdfMetaData);
                var version = GetZUGFeRDReleaseFromPdfMetadata(xmlExtract);
                if (version == ZugFerdVersion.Unknown)
                {
                    Tracer.Information(Namespace.TraceCategory, "PDF metadata does not follow ZUGFeRD specification.");
                    return null;
                }

                xmlExtract.ZugFerdVersion = version;

                var invoiceFileName = xmlExtract.DocumentFileName;
                var invoice = GetXmlExtractString(version, invoiceFileName);

                if (string.IsNullOrEmpty(invoice))
                {
                    Tracer.Warning(Namespace.TraceCategory, "XML cannot be extracted/found from/in PDF {0} ", invoiceFileName);
                    return null;
                }

                xmlExtract.XmlString = invoice;

                // Detect profile
                var profileString = xmlExtract.ConformanceLevel;
                // A missing conformance level is treated as ZUGFeRD 1.0, overriding the version
                // found from the scenarios and leaving Profile unset.
                if (string.IsNullOrEmpty(profileString))
                {
                    xmlExtract.ZugFerdVersion = ZugFerdVersion.Version1; // ZUGFeRD 1.0
                    return xmlExtract;
                }

                // The profile is put in upper case with spaces removed, e.g. "en 16931" becomes
                // "EN16931".
                xmlExtract.Profile = profileString.ToUpper().Replace(" ", string.Empty);
                return xmlExtract;
            }
        }

        /// <summary>
        /// Extracts the Xml-File from the given PDF.
        /// </summary>
        /// <param name="version">selected ZUGFeRD version.</param>
        /// <param name="invoiceFileName">File name</param>
        private string GetXmlExtractString(ZugFerdVersion version, string invoiceFileName)
        {
            var endfiles = PDF.EmbeddedFileCount;
            try
            {
                if (endfiles > 0 && !string.IsNullOrWhiteSpace(invoiceFileName))
                {
                    // The name is compared case-insensitively: zugferd-invoice.xml needs at least
                    // Version1, and factur-x.xml or xrechnung.xml need at least Version2, by the
                    // numeric order of the enum values.
                    if (((invoiceFileName.ToLowerInvariant() == "zugferd-invoice.xml") && (version >= ZugFerdVersion.Version1)) ||
                        (((invoiceFileName.ToLowerInvariant() == "factur-x.xml") && (version >= ZugFerdVersion.Version2))) ||
                        (((invoiceFileName.ToLowerInvariant() == "xrechnung.xml") && (version >= ZugFerdVersion.Version2))))
                    {
                        // Embedded files are searched by index and the first name match wins.
                        for (int i = 0; i < endfiles; i++)
                        {
                            string filename = PDF.GetEmbeddedFileName(i);
                            if (filename != null && filename.ToLower() == invoiceFileName.ToLower())
                            {
                                Tracer.Information(Namespace.TraceCategory, "PDF contains file {0}", invoiceFileName);
                                // The buffer is sized to the reported file size and filled through
                                // the ref parameter.
                                byte[] xmlByteArray = new byte[PDF.GetEmbeddedFileSize(i)];
                                PDF.ExtractEmbeddedFile(i, ref xmlByteArray);
                                string xmlString;
                                // StreamReader honours a byte order mark and otherwise decodes as
                                // UTF-8.
                                using (Stream strm = new MemoryStream(xmlByteArray))
                                using (TextReader tr = new StreamReader(strm))
                                {
                                    xmlString = tr.ReadToEnd();
                                }
                                return xmlString;
                            }
                        }
                    }
                }
                // null covers no embedded files, an unaccepted name or version, and a name not
                // found among the embedded files.
                return null;
            }
            catch (Exception e)
            {
                // Exceptions that the helper classes as system exceptions are rethrown; all others
                // are logged and reported as no XML.
                if (ZUGFeRDExceptionHelper.IsSystemException(e))
                    throw;

                Tracer.Error(Namespace.TraceCategory, "An error occured while extracting the XML from the PDF {0}; Details:\n{1}", invoiceFileName, e);
                return null;
            }
        }

        private ZugFerdVersion GetZUGFeRDReleaseFromPdfMetadata(XmlExtract xmlExtract)
        {
            try
            {
                // check version
                var scenarioXmlDocument = GetScenarioXmlDocument(System.IO.Path.Combine("Zugferd", "scenarios.xml"));

                // Without a scenario file the version cannot be looked up, and ZUGFeRD 1.0 is
                // assumed instead of Unknown.
                if (scenarioXmlDocument == null)
                {
                    return ZugFerdVersion.Version1;
                }
                // Prefix and URI from the PDF are lower-cased, but scenario values are compared as
                // written, so only lower-case entries can match; a missing prefix matches a
                // namespaceURI element with no prefix attribute or an empty one.
                var prefix = xmlExtract.Prefix?.ToLowerInvariant();
                var namespaceUri = xmlExtract.NamespaceUri?.ToLowerInvariant();
                

                // These paths use plain names, so they only find scenario elements that are in no
                // namespace.
                var parentNodes = scenarioXmlDocument.SelectNodes("/scenarios/scenario/pdfMetaData/namespaceURI")
                    ?.Cast<XmlNode>()
                    .Where(node => (node.Attributes?["prefix"]?.Value ?? string.Empty) == (prefix ?? string.Empty) && node.InnerText == namespaceUri)
                    .ToList();

                // Exactly one matching entry is required; none, or several ambiguous ones, fall
                // through to Unknown.
                if (parentNodes != null && parentNodes.Count == 1)
                {
                    // The version is read from the scenario element two levels up (namespaceURI,
                    // pdfMetaData, scenario) and cast to the enum, e.g. text 2 gives
                    // (ZugFerdVersion)2, while non-numeric text leads to Unknown.
                    if (int.TryParse(parentNodes[0]?.ParentNode?.ParentNode?.SelectSingleNode("version")?.InnerXml, out var version))
                    {
                        return (ZugFerdVersion)version;
                    }
                }
            }
            catch (Exception e)
            {
                // As above, system exceptions propagate, while any other failure is logged and
                // yields Unknown.
                if (ZUGFeRDExceptionHelper.IsSystemException(e))
                    throw;

                Tracer.Error(Namespace.TraceCategory, "An error occured while determining the ZUGFeRD Release from the PDF-Metadata; Details:\n{0}", e);
            }

            return ZugFerdVersion.Unknown; // = none
        }

        /// <summary>
        /// Relative path expected, otherwise return null;
        /// </summary>
        /// <param name="relativePath"></param>
        /// <returns>Returns the scenarios.xml Xml-Document</returns>
        public XmlDocument GetScenarioXmlDocument(string relativePath)
        {
            using (TraceScope trace = new(InvoiceEvaluationStepModule.GetScenarioXmlDocument, "relativePath"))
            {

                string fullPath = XInvoiceManager.GetFilePathRelativeToExecutingAssembly(relativePath);
                if (!File.Exists(fullPath))
                {
                    Tracer.Information(Namespace.TraceCategory, "Es wurde kein scenarios.xml im Ordner " + fullPath + " gefunden.");
                    TraceEvent.Trace(PerfAnalyzerModule.Interaction, "XmlCheck.NoInvoice.MissingScenarioXml");
                    trace.Done();
                    return null;
                }

                XmlDocument doc = new();
                // The file is loaded and parsed again on every call; no document is cached between
                // extractions.
                doc.Load(fullPath);
                trace.Done();
                return doc;
            }
        }

        /// <summary>
        /// Disposes the bound PDF document
        /// </summary>
        public void Dispose()
        {
            // Releases the PDF, then forces a garbage collection; after the first call PDF is
            // null, so a second call only triggers another collection.
            if (PDF != null)
            {
                PDF.Dispose();
                workItem = null;
            }
            PDF = null;
            GC.Collect();
        }
    }
}
