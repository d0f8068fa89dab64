/*
 * Converts an InvoiceInfo left in the repository by an earlier step into one common CII form and
 * hands it on. ExecuteInternal fetches the InvoiceInfo through GetInvoiceInfoFromPreviousStep,
 * which stops processing when none exists or when its InfoText already carries the not-valid text.
 * Otherwise GetTransformedTorderelCiiXml picks an XmlTransformationManager method by the Version
 * string. When that method returns non-empty XML, Xml and Version are replaced; on any exception
 * the InvoiceInfo is flagged as an error instead. Either way the same object is stored in the
 * repository and added to the request result.
 */
using System;

using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.ServiceBus.Business;
using Torderel.ZUGFeRD.ServiceBus.Tracing;

namespace Torderel.ZUGFeRD.ServiceBus.Steps
{
    [WorkItem(typeof(TorderelCiiTransformationStep))]
    public class TorderelCiiTransformationStep : BaseProcessStep
    {
        /// <summary>
        /// One manager per step instance, used by every call of GetTransformedTorderelCiiXml.
        /// </summary>
        private readonly XmlTransformationManager transformationManager = new XmlTransformationManager();

        protected override void ExecuteInternal(Acknowledgement ticket)
        {
            using (RootWorkItem.Services.Get<IBenchmarkTraceService>().TraceScope("Execute TorderelCiiTransformationStep"))
            {
                Tracer.Information(Namespace.TraceCategory, "Execution of DCII TRANSFORMATION STEP");

                var invoiceXml = this.GetInvoiceInfoFromPreviousStep();

                // Null means GetInvoiceInfoFromPreviousStep has already added a result explaining
                // why, so nothing is stored or reported here.
                if (invoiceXml == null)
                {
                    return;
                }

                // Execute the steps
                invoiceXml = this.ExecuteTorderelCiiTransformation(invoiceXml);

                // Store objects and add to the result
                this.Repository.Store(invoiceXml);

                this.CurrentRequest.Result.Add(invoiceXml);
            }
        }

        protected override void RollbackInternal(Acknowledgement ticket)
        {
            return;
        }

        private InvoiceInfo ExecuteTorderelCiiTransformation(InvoiceInfo invoiceXml)
        {
            try
            {
                string movedXml = this.GetTransformedTorderelCiiXml(invoiceXml);
                // An empty string means the version needs no transformation, so Version and Xml
                // stay as they were. For example, Version "cii-xr" goes through
                // TransformXInvoiceCii and then carries the DCII version string, while
                // "urn:ferd:crossindustrydocument:invoice:1p0" passes through unchanged.
                if (!string.IsNullOrEmpty(movedXml))
                {
                    invoiceXml.Version = "urn:cen.eu:en16931:2017#conformant#urn:torderel.de:1p0:dcii";
                    invoiceXml.Xml = movedXml;
                }

                // Information is set whether or not anything was transformed.
                invoiceXml.ResultType = ResultType.Information;
            }
            catch (Exception exception)
            {
                // This appended text is the marker that GetInvoiceInfoFromPreviousStep looks for
                // in InfoText to treat an InvoiceInfo as not valid.
                invoiceXml.InfoText += Globals.XmlNotValid(invoiceXml);
                invoiceXml.ResultType = ResultType.Error;
                invoiceXml.ResultMessage = Globals.XmlNotValid(invoiceXml);

                Tracer.ErrorException(Namespace.TraceCategory, exception);

                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.Error.XmlNotValid");
            }

            return invoiceXml;
        }

        private string GetTransformedTorderelCiiXml(InvoiceInfo invoiceXml)
        {
            // Matching is exact and case-sensitive. Any version not listed, as well as the two
            // listed together, yields an empty string, and the caller leaves such input untouched.
            switch (invoiceXml.Version)
            {
                case "urn:un:unece:uncefact:data:standard:crossindustryinvoice:100":
                    return this.transformationManager.TransformZugferdV2(invoiceXml.Xml);
                case "cii-xr":
                    return this.transformationManager.TransformXInvoiceCii(invoiceXml.Xml);
                case "ubl-invoice-xr":
                    return this.transformationManager.TransformXInvoiceUbl(invoiceXml.Xml);
                case "ubl-creditnote-xr":
                    return this.transformationManager.TransformXInvoiceUblCreditNote(invoiceXml.Xml);
                case "urn:ferd:crossindustrydocument:invoice:1p0":
                case "urn:un:unece:uncefact:data:standard:cbfbuy:5":
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }

        private InvoiceInfo GetInvoiceInfoFromPreviousStep()
        {
            InvoiceInfo previousResult;

            // Get the results from the previous step
            bool hasResult = this.Repository.TryGetSingularContent(out previousResult);
            // When the repository has no InvoiceInfo, an error Result is reported and null makes
            // ExecuteInternal end without storing anything.
            if (!hasResult)
            {
                var externalResultObject = new Result
                {
                    ResultMessage = "Es ist kein XML zur Transformation vorhanden",
                    ResultType = ResultType.Error
                };

                Tracer.Information(
                    Namespace.TraceCategory,
                    "Keine XML Transformation möglich " + externalResultObject.ResultMessage);

                this.CurrentRequest.Result.Add(externalResultObject);
                return null;
            }

            // Check if previous result is valid
            if (previousResult.InfoText != null && previousResult.InfoText.Contains(Globals.XmlNotValid(previousResult)))
            {
                previousResult.ResultType = ResultType.Information;
                previousResult.ResultMessage = Globals.XmlNotValid(previousResult);

                Tracer.Information(
                                        Namespace.TraceCategory,
                    "Keine XML-Transformation möglich, da das XML nicht valide ist.");

                this.CurrentRequest.Result.Add(previousResult);
                return null;
            }

            return previousResult;
        }
    }
}
