/*
 * Classifies an uploaded invoice file and turns it into an InvoiceInfo for the later steps.
 * ExecuteInternal reads the single InputInfo from the repository and checks that a filename is
 * given and that the file exists. It then branches on the extension: .xml content is parsed and
 * matched against the XInvoice scenario document, while a .pdf is opened as PDF/A, its embedded
 * XML is extracted and matched against the ZUGFeRD scenarios. Each failure adds a Failure
 * InvoiceInfo to the request result through ReturnFailure and ends the step without storing
 * anything; on success the InvoiceInfo is stored and added to the result.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.Interface.OpCodes.Modules;
using Torderel.ZUGFeRD.Interface.ServiceBus;
using Torderel.ZUGFeRD.ServiceBus.Business;
using Torderel.ZUGFeRD.ServiceBus.BusinessObjects;
using Torderel.ZUGFeRD.ServiceBus.Tracing;
using System.IO;
using System.Xml;

namespace Torderel.ZUGFeRD.ServiceBus.Steps
{
    [WorkItem(typeof(InvoiceEvaluationStep))]
    public class InvoiceEvaluationStep : BaseProcessStep
    {
        protected override void ExecuteInternal(Acknowledgement ticket)
        {
            using (var traceEvent = InvoiceEvaluationStepModule.ExecuteInternal.TraceEvent("ticket"))
            {
                using (RootWorkItem.Services.Get<IBenchmarkTraceService>().TraceScope("Execute InvoiceEvaluationStep"))
                {
                    TraceInformation("Execution of Invoice Evaluation step");

                    // InputInfoInvalid below treats a null result here the same way as an empty
                    // filename.
                    var info = Repository.GetSingularContent<InputInfo>();

                    // The checks have already reported their failure into CurrentRequest.Result,
                    // so the step only closes its trace event and returns.
                    if (InputInfoInvalid(info))
                    {
                        traceEvent.Done(); 
                        return;
                    }

                    InvoiceInfo xmlInvoiceInfo = GetInvoiceInfoByFileType(info);

                    // Null means either a reported failure, or a cause that adds nothing to the
                    // result: an extension other than .xml or .pdf.
                    if (xmlInvoiceInfo == null)
                    {
                        traceEvent.Done();
                        return;
                    }

                    SetInvoiceInfoForNextStep(xmlInvoiceInfo, info);

                    traceEvent.Done();
                }
            }
        }

        protected override void RollbackInternal(Acknowledgement ticket)
        {
        }

        /// <summary>
        /// Stores the InvoiceInfo in the repository, where InvoiceSchemaValidationStep reads it
        /// with TryGetSingularContent, and also adds it to the request result.
        /// </summary>
        private void SetInvoiceInfoForNextStep(InvoiceInfo xmlInvoiceInfo, InputInfo info)
        {
            using (var traceEvent = InvoiceEvaluationStepModule.SetInvoiceInfoForNextStep.TraceEvent("xmlInvoiceInfo, info"))
            {
                // Every type other than ZUGFeRD is labelled XRechnung; the label only goes into
                // the trace text.
                string xmlType = xmlInvoiceInfo.XmlInvoiceType == XmlInvoiceType.ZUGFeRD ? "ZUGFeRD" : "XRechnung";
                TraceInformation("{0} XML found in {1} - XML content length {2}", xmlType, info.Filename, xmlInvoiceInfo.Xml.Length);
                Repository.Store(xmlInvoiceInfo);

                CurrentRequest.Result.Add(xmlInvoiceInfo);
                traceEvent.Done();
            }
        }


        /// <summary>
        /// Returns true when the step must stop. That happens for a null info or blank filename, or
        /// for a path that File.Exists rejects, and each case reports its own failure first.
        /// </summary>
        private bool InputInfoInvalid(InputInfo info)
        {
            using (var traceEvent = InvoiceEvaluationStepModule.InputInfoInvalid.TraceEvent("info"))
            {
                if (info == null || string.IsNullOrWhiteSpace(info.Filename))
                {
                    ReturnFailure("Die Übergabeparameter sind nicht vollständig.", "Service was called with no InputInfo-Object or empty filepath");
                    traceEvent.Done();
                    return true;
                }

                if (!File.Exists(info.Filename))
                {
                    ReturnFailure("Die angegebende Datei konnte nicht gefunden werden.", "InvoiceFile could not be loaded from location: " + info.Filename);
                    traceEvent.Done();
                    return true;
                }

                traceEvent.Done();
                return false;
            }
        }

        private InvoiceInfo GetInvoiceInfoByFileType(InputInfo info)
        {
            using (var traceEvent = InvoiceEvaluationStepModule.GetInvoiceInfoByFileType.TraceEvent("info"))
            {
                InvoiceInfo xmlInvoiceInfo = null;

                // The extension test is case-insensitive, so invoice.PDF takes the PDF path. Any
                // other extension returns null without a reported failure.
                if (info.Filename.ToLowerInvariant().EndsWith(".xml"))
                {
                    xmlInvoiceInfo = GetInvoiceInfoForXInvoice(info.Filename);
                }
                else if (info.Filename.ToLowerInvariant().EndsWith(".pdf"))
                {
                    xmlInvoiceInfo = GetInvoiceInfoForZugFerd(info.Filename);
                }
                traceEvent.Done();
                return xmlInvoiceInfo;
            }
        }

        private InvoiceInfo GetInvoiceInfoForXInvoice(string filename)
        {
            using (var traceEvent = InvoiceEvaluationStepModule.GetInvoiceInfoForXInvoice.TraceEvent(filename ?? ""))
            {
                // File.ReadAllText detects a byte order mark and otherwise decodes as UTF-8, so
                // parsing below works on a string, not on bytes.
                var xmlFileContent = File.ReadAllText(filename);

                var invoiceInfo = GetInvoiceInfoForXInvoiceContent(xmlFileContent);
                traceEvent.Done();
                return invoiceInfo;
            }
        }

        /// <summary>
        /// Used by the .xml path and by ZUGFeRD 2 attachments with the XRECHNUNG profile. It parses
        /// the text, loads the XInvoice scenarios and lets XInvoiceManager decide whether the XML
        /// is an XRechnung; every null return has already reported a failure.
        /// </summary>
        private InvoiceInfo GetInvoiceInfoForXInvoiceContent(string xmlFileContent)
        {
            using (var traceEvent = InvoiceEvaluationStepModule.GetInvoiceInfoForXInvoiceContent.TraceEvent("xmlFileContent"))
            {

                using (var xmlExtractor = new XmlExtractor(RootWorkItem))
                {
                    var xmlDocument = new XmlDocument();
                    try
                    {
                        // Malformed XML is caught here, so it becomes a reported failure instead
                        // of an exception leaving the step.
                        xmlDocument.LoadXml(xmlFileContent);
                    }
                    catch (XmlException exc)
                    {
                        TraceEvent.Trace(PerfAnalyzerModule.Interaction, "XmlCheck.NoInvoice.NamespaceError");
                        ReturnFailure("Die angegebende Datei ist keine XRechnung.", $"Invalid XML: {exc.Message}");
                        traceEvent.Done();
                        return null;
                    }

                    var scenarioXmlDocument = xmlExtractor.GetScenarioXmlDocument(Path.Combine("XInvoice", "scenarios.xml"));

                    if (scenarioXmlDocument == null)
                    {
                        TraceEvent.Trace(PerfAnalyzerModule.Interaction, "XmlCheck.NoInvoice.MissingScenarioXml");
                        ReturnFailure("Die Scenario Xml wurde nicht unter der Komponenet 5280 gefunden.", "No Scenario XML found");
                        traceEvent.Done();
                        return null;
                    }

                    // A non-null InvoiceInfo is returned without further checks; schema validation
                    // happens in the next step.
                    var invoiceInfo = XInvoiceManager.GetXmlInvoiceInfo(scenarioXmlDocument, xmlDocument);

                    if (invoiceInfo == null)
                    {
                        ReturnFailure("Die angegebende Datei ist keine XRechnung.", "Invoice does not contain xInvoice-XML-Namespaces");
                        TraceEvent.Trace(PerfAnalyzerModule.Interaction, "XmlCheck.NoInvoice.NamespaceError");
                    }

                    traceEvent.Done();
                    return invoiceInfo;
                }
            }
        }

        private InvoiceInfo GetInvoiceInfoForZugFerd(string filename)
        {
            using (var traceEvent = InvoiceEvaluationStepModule.GetInvoiceInfoForZugFerd.TraceEvent("filename"))
            { 
                using (var xmlExtractor = new XmlExtractor(RootWorkItem))
                { 
                    // Any false result from LoadPdfA is reported with the same not-PDF/A failure.
                    if (!xmlExtractor.LoadPdfA(filename))
                    {
                        TraceEvent.Trace(PerfAnalyzerModule.Interaction, "PdfCheck.NoZugferd.NoPdfA3");
                        ReturnFailure("Die angegebende Datei ist kein PDF/A.", "PDF is either no longterm PDF-Version or at least PDF/A-3");
                        traceEvent.Done(); 
                        return null;
                    }

                    // Both a null extract and an empty XML string count as having no attachment.
                    var xmlExtract = xmlExtractor.ExtractXml();
                    if (xmlExtract == null || string.IsNullOrEmpty(xmlExtract.XmlString))
                    {
                        TraceEvent.Trace(PerfAnalyzerModule.Interaction, "PdfCheck.NoZugferd.NoXmlEmbedded");
                        ReturnFailure("Die angegebende Datei enthält keinen XML-Anhang.", "No XML Invoice or XML Invoice Data is Empty");
                        traceEvent.Done();
                        return null;
                    }

                    // A ZUGFeRD 2 attachment with the XRECHNUNG profile is evaluated as plain
                    // XRechnung content, so it is matched against the XInvoice scenarios instead
                    // of the ZUGFeRD ones.
                    if (xmlExtract.ZugFerdVersion == ZugFerdVersion.Version2 && xmlExtract.Profile == "XRECHNUNG")
                    {
                        var zugferdInvoiceInfo = GetInvoiceInfoForXInvoiceContent(xmlExtract.XmlString);
                        traceEvent.Done(); 
                        return zugferdInvoiceInfo;
                    }


                    var scenarioXmlDocument = xmlExtractor.GetScenarioXmlDocument(Path.Combine("Zugferd", "scenarios.xml"));

                    // As on the XML path, a missing ZUGFeRD scenario document is reported as a
                    // failure before returning null.
                    if (scenarioXmlDocument == null)
                    {
                        ReturnFailure("Die Scenario Xml wurde nicht gefunden.", "No Scenario XML found");
                        traceEvent.Done();
                        return null;
                    }

                    var zugFerdManager = new ZUGFeRDManager(RootWorkItem);
                    var invoiceInfo = zugFerdManager.GetXmlInvoiceInfo(xmlExtract, scenarioXmlDocument);

                    // A null from ZUGFeRDManager is reported with the same no-attachment failure
                    // as an empty extract.
                    if (invoiceInfo == null)
                    {
                        TraceEvent.Trace(PerfAnalyzerModule.Interaction, "PdfCheck.NoZugferd.NoXmlEmbedded");
                        ReturnFailure("Die angegebende Datei enthält keinen XML-Anhang.", "No XML Invoice or XML Invoice Data is Empty");
                    }

                    traceEvent.Done(); 
                    return invoiceInfo;
                }
            }
        }

        /// <summary>
        /// Adds a new InvoiceInfo to the request result that carries only the user message and
        /// Failure; the technical text goes only to the trace. It does not stop the step, so every
        /// caller returns right after it.
        /// </summary>
        private void ReturnFailure(string message, string traceInformation)
        {
            TraceInformation(traceInformation);
            var invoiceCallback = new InvoiceInfo { ResultMessage = message, ResultType = ResultType.Failure };
            Tracer.Information("Return failure: {0}", message);
            CurrentRequest.Result.Add(invoiceCallback);
        }
    }
}
