/*
 * Checks the XML of the InvoiceInfo that the evaluation step stored against its XSD.
 * ExecuteInternal fetches it and dispatches on XmlInvoiceType to the ZUGFeRD or XRechnung check;
 * when the check passes, ExecuteInternal stores the InvoiceInfo and adds it to the result. A
 * failed check still marks the invoice Success but appends a not-conforming note to InfoText, and
 * the check method then stores and publishes the InvoiceInfo itself. Either way a validated
 * invoice is added once; any other type is neither stored nor added. A missing InvoiceInfo yields
 * a Failure result instead.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.Interface.OpCodes.Modules;
using Torderel.ZUGFeRD.ServiceBus.Business;
using Torderel.ZUGFeRD.ServiceBus.BusinessObjects;
using Torderel.ZUGFeRD.ServiceBus.Tracing;

namespace Torderel.ZUGFeRD.ServiceBus.Steps
{
    [WorkItem(typeof(InvoiceSchemaValidationStep))]
    public class InvoiceSchemaValidationStep : BaseProcessStep
    {
        protected override void ExecuteInternal(Acknowledgement ticket)
        {
            using (var traceEvent = InvoiceSchemaValidationStepModule.ExecuteInternal.TraceEvent("ticket"))
            {

                using (RootWorkItem.Services.Get<IBenchmarkTraceService>().TraceScope("Execute InvoiceSchemaValidationStep"))
                {
                    TraceInformation("Execution of invoice schema validation step");

                    var invoiceInfo = GetInvoiceInfoFromPreviousStep();
                    if (invoiceInfo == null)
                    {
                        traceEvent.Done();
                        return;
                    }

                    // True only for a valid schema. On false, the check method has already
                    // published the invoice, or, for an unknown type, nothing is published.
                    if (ExecuteSchemaValidation(invoiceInfo))
                    {
                        Repository.Store(invoiceInfo);
                        CurrentRequest.Result.Add(invoiceInfo);
                    }

                    traceEvent.Done();
                }
            }
        }

        protected override void RollbackInternal(Acknowledgement ticket)
        {
        }

        private bool ExecuteSchemaValidation(InvoiceInfo invoiceInfo)
        {
            switch (invoiceInfo.XmlInvoiceType)
            {
                case XmlInvoiceType.ZUGFeRD:
                    return SchemaForZugferdValid(invoiceInfo);
                case XmlInvoiceType.XInvoice:
                    return SchemaForXInvoiceValid(invoiceInfo);
                default:
                    return false;
            }
        }

        private InvoiceInfo GetInvoiceInfoFromPreviousStep()
        {
            using (var traceEvent = InvoiceSchemaValidationStepModule.GetInvoiceInfoFromPreviousStep.TraceEvent())
            {
                InvoiceInfo invoiceInfo;
                // False means no InvoiceInfo was stored; the evaluation step stores one only on
                // success. A plain Result with Failure is reported instead.
                if (
                    Repository.TryGetSingularContent(out invoiceInfo)
                    )
                {
                    traceEvent.Done();
                    return invoiceInfo;
                }

                var result = new Result { ResultMessage = "Es ist kein XML zur Schemavalidierung vorhanden", ResultType = ResultType.Failure };
                TraceInformation("Keine Schemavalidierung möglich " + result.ResultMessage);
                CurrentRequest.Result.Add(result);
                traceEvent.Done();
                return null;
            }
        }

        private bool SchemaForZugferdValid(InvoiceInfo invoiceInfo)
        {
            using (var traceEvent = InvoiceSchemaValidationStepModule.SchemaForZugferdValid.TraceEvent("invoiceInfo"))
            {

                // Two conditions lead to the warning branch: InfoText already holds the
                // XmlVersionConflict name, or the XSD check fails. Short-circuit evaluation skips
                // the schema validation when the conflict name is present.
                if (invoiceInfo.InfoText == ZUGFeRDConformanceResult.XmlVersionConflict.ToString() ||
                    !new XmlValidationManager(RootWorkItem).SchemaValidationForZugferd(invoiceInfo.Xml, invoiceInfo.XsdPath))
                {
                    // The invoice stays Success; the schema problem is carried only as text in
                    // InfoText.
                    invoiceInfo.ResultType = ResultType.Success;

                    invoiceInfo.InfoText = "Rechnung im Format ZUGFeRD.";
                    // InfoText was overwritten on the line before, so the conflict name compared
                    // above is replaced by the readable text plus the note from
                    // Globals.XmlNotValid.
                    invoiceInfo.InfoText += " " + Globals.XmlNotValid(invoiceInfo);

                    TraceEvent.Trace(PerfAnalyzerModule.Interaction, "PdfCheck.IsZugferd.ValidationError");
                    CurrentRequest.Result.Add(invoiceInfo);
                    Repository.Store(invoiceInfo);
                    traceEvent.Done();
                    return false;
                }

                invoiceInfo.ResultType = ResultType.Success;
                invoiceInfo.InfoText = "Rechnung im Format ZUGFeRD.";
                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "PdfCheck.IsZugferd.ValidationSuccess");
                traceEvent.Done();
                return true;

            }
        }

        private bool SchemaForXInvoiceValid(InvoiceInfo invoiceInfo)
        {
            using (var traceEvent = InvoiceSchemaValidationStepModule.SchemaForXInvoiceValid.TraceEvent("invoiceInfo"))
            {
                if (new XmlValidationManager(RootWorkItem).SchemaValidationForXInvoice(invoiceInfo.Xml, invoiceInfo.XsdPath))
                {
                    invoiceInfo.ResultType = ResultType.Success;
                    invoiceInfo.InfoText = "Rechnung im Format XRechnung.";
                    TraceEvent.Trace(PerfAnalyzerModule.Interaction, "XmlCheck.ValidationSuccess");
                    traceEvent.Done();
                    return true;
                }
                else
                {
                    invoiceInfo.ResultType = ResultType.Success;
                    invoiceInfo.InfoText = "Rechnung im Format XRechnung.";
                    invoiceInfo.InfoText += " ";
                    // An empty XsdPath yields the could-not-check note, otherwise the
                    // not-conforming note. The first note starts with its own space, so two spaces
                    // follow the format sentence.
                    invoiceInfo.InfoText +=
                        string.IsNullOrEmpty(invoiceInfo.XsdPath) ?
                            " Die Datenstruktur konnte nicht XRechnung-konform geprüft werden, da kein Xsd vorhanden ist." :
                            "Die Datenstruktur ist nicht XRechnung-konform.";
                    TraceEvent.Trace(PerfAnalyzerModule.Interaction, "XmlCheck.ValidationError");
                    CurrentRequest.Result.Add(invoiceInfo);
                    Repository.Store(invoiceInfo);

                    traceEvent.Done();
                    return false;
                }
            }
        }
    }
}
