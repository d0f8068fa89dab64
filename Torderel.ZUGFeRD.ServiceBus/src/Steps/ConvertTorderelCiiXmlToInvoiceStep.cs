/*
 * Turns the invoice XML left by an earlier step into an Invoice object and records the outcome on
 * the current request. GetInvoiceInfoFromPreviousStep returns null and adds an error result when
 * the content is missing or already marked invalid. Otherwise the Version string picks a
 * converter. Two URNs go through BusinessObjectGenerationStep, and the DCII URN is deserialized
 * with a cached XmlSerializer and mapped by InvoiceObjectMappingDCII10. Any exception during
 * conversion becomes an error Invoice, which is stored in the repository and added to the request
 * results like a successful one.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.DCII10;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.ServiceBus.Business.ObjectMappings;
using Torderel.ZUGFeRD.ServiceBus.Tracing;


namespace Torderel.ZUGFeRD.ServiceBus.Steps
{
    /// <summary>
    ///  Convert from TORDEREL CII XML to Internal Object model
    /// </summary>
    [WorkItem(typeof(ConvertTorderelCiiXmlToInvoiceStep))]
    public class ConvertTorderelCiiXmlToInvoiceStep : BaseProcessStep
    {
        private XmlSerializer serializerDcii;

        private IBenchmarkTraceService BenchmarkTraceService => this.RootWorkItem.Services.Get<IBenchmarkTraceService>();

        private XmlSerializer SerializerDcii
        {
            // Created on first use and then reused by this step instance, because building an
            // XmlSerializer for a type generates serialization code.
            get { return this.serializerDcii ?? (this.serializerDcii = new XmlSerializer(typeof(CrossIndustryInvoiceType))); }
        }

        protected override void ExecuteInternal(Acknowledgement ticket)
        {
            using (this.RootWorkItem.Services.Get<IBenchmarkTraceService>().TraceScope("Execute ConvertTorderelCiiXmlToInvoiceStep"))
            {
                Tracer.Information(Namespace.TraceCategory, "Execution of CONVERT TORDEREL CII XML TO INVOICE STEP");

                InvoiceInfo invoiceXml = this.GetInvoiceInfoFromPreviousStep();
                if (invoiceXml == null)
                {
                    // No result is added here, because GetInvoiceInfoFromPreviousStep has already
                    // added the error result.
                    return;
                }

                Invoice invoice = this.ExecuteInvoiceObjectGenerationFromTorderelCii(invoiceXml);

                // Speichere die extrahierten Objekte
                this.Repository.Store(invoice);
                // Error invoices from the catch block reach this point too, so the request results
                // always carry one Invoice after conversion.
                this.CurrentRequest.Result.Add(invoice);
            }
        }

        protected override void RollbackInternal(Acknowledgement ticket)
        {

        }

        private Invoice ExecuteInvoiceObjectGenerationFromTorderelCii(InvoiceInfo invoiceXml)
        {

            try
            {
                Invoice invoice;

                // A Version matching no case returns an error Invoice without conversion.
                switch (invoiceXml.Version)
                {
                    case "urn:ferd:crossindustrydocument:invoice:1p0":
                    case "urn:un:unece:uncefact:data:standard:cbfbuy:5":
                        // Returns at once, which skips the test-invoice note and the Success
                        // assignment. ResultType is whatever the generation step set.
                        invoice = this.ConvertWithBusinessObjectGenerationStep(invoiceXml);
                        return invoice;

                    case "urn:cen.eu:en16931:2017#conformant#urn:torderel.de:1p0:dcii":
                        invoice = this.ConvertFromTorderelCii(invoiceXml);
                        break;

                    default:
                        Tracer.Information(Namespace.TraceCategory, "Keine Objekt-Generierung möglich, unbekannte Version: " + invoiceXml.Version);
                        return new Invoice { ResultType = ResultType.Error, ResultMessage = "Unbekannte Version: " + invoiceXml.Version };
                }
                if (invoice.IsTestInvoice)
                {
                    invoiceXml.InfoText += " Testrechnung.";
                    TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.TestInvoice");
                }
                invoice.ResultType = ResultType.Success;

                return invoice;
            }
            catch (Exception ex)
            {
                // The text appended here is the same marker that GetInvoiceInfoFromPreviousStep
                // looks for to skip conversion of this InvoiceInfo.
                invoiceXml.InfoText += Globals.XmlNotValid(invoiceXml);
                Tracer.ErrorException(Namespace.TraceCategory, ex);
                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.Error.XmlNotValid");
                return new Invoice { ResultType = ResultType.Error, ResultMessage = Globals.XmlNotValid(invoiceXml) };
            }
        }

        private InvoiceInfo GetInvoiceInfoFromPreviousStep()
        {
            InvoiceInfo invoiceXml;
            if (!this.Repository.TryGetSingularContent(out invoiceXml))
            {
                Result result = new Result { ResultMessage = "Es ist kein DCII-XML zur Datenextraktion vorhanden", ResultType = ResultType.Error };
                Tracer.Information(Namespace.TraceCategory, "Keine ZUGFeRD- oder XRechnungs-Objekt-Generierung möglich " + result.ResultMessage);

                this.CurrentRequest.Result.Add(result);
                return null;
            }

            // Matches the text appended by the catch block in
            // ExecuteInvoiceObjectGenerationFromTorderelCii. In that case an error Invoice is
            // added to the results instead of converting.
            if (invoiceXml.InfoText != null && invoiceXml.InfoText.Contains(Globals.XmlNotValid(invoiceXml)))
            {
                Invoice invoice = new Invoice { ResultType = ResultType.Error, ResultMessage = Globals.XmlNotValid(invoiceXml) };

                Tracer.Information(Namespace.TraceCategory, "Keine ZUGFeRD- oder XRechnungs-Objekt-Generierung, da das DCII-XML nicht valide ist.");

                this.CurrentRequest.Result.Add(invoice);
                return null;
            }

            return invoiceXml;
        }

        private Invoice ConvertWithBusinessObjectGenerationStep(InvoiceInfo invoiceXml)
        {
            // The Invoice is filled through the ref parameter, and the generation step is disposed
            // once it has finished.
            using (BusinessObjectGenerationStep generationStep = new BusinessObjectGenerationStep())
            {
                Invoice invoice = new Invoice();
                generationStep.GenerateBusinessObject(invoiceXml, ref invoice, this.BenchmarkTraceService, this.Repository);
                return invoice;
            }
        }

        private Invoice ConvertFromTorderelCii(InvoiceInfo invoiceXml)
        {
            Tracer.Information(Namespace.TraceCategory, "Try get object for Dcii");

            CrossIndustryInvoiceType invoiceDcii;
            using (this.BenchmarkTraceService.TraceScope("Deserialize XML data"))
            {
                invoiceDcii = this.DeserializeInvoiceDcii(invoiceXml.Xml);
            }
            Invoice invoice;
            using (this.BenchmarkTraceService.TraceScope("Build Business object"))
            {
                invoice = InvoiceObjectMappingDCII10.GetObject(invoiceDcii);
            }
            TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.Version.V2_0");
            // Stores the deserialized DCII object next to the Invoice that ExecuteInternal stores.
            this.Repository.Store(invoiceDcii);
            return invoice;
        }

        private CrossIndustryInvoiceType DeserializeInvoiceDcii(string invoice)
        {
            // Deserialize throws InvalidOperationException on malformed XML or an unexpected root
            // element. The catch block in ExecuteInvoiceObjectGenerationFromTorderelCii turns that
            // into an error Invoice.
            return (CrossIndustryInvoiceType)this.SerializerDcii.Deserialize(new StringReader(invoice));
        }
    }
}
