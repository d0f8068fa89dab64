/*
 * Turns invoice XML into an Invoice business object by deserialising it with the type that matches
 * its version string and then mapping that to Invoice. ExecuteInternal takes the InvoiceInfo from
 * the repository and stops early when it is missing or already marked as not ZUGFeRD-conform.
 * Otherwise it calls GenerateBusinessObject, then stores and reports the resulting Invoice.
 * GenerateBusinessObject dispatches on Version to one GetInvoice method. Each of these
 * deserialises with a lazily built XmlSerializer, maps with the matching InvoiceObjectMapping
 * class and stores the raw deserialised object. Any exception marks both the InvoiceInfo and the
 * Invoice with the not-conform text.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.ServiceBus.Business.ObjectMappings;
using Torderel.ZUGFeRD.ServiceBus.Tracing;
using Torderel.ZUGFeRD.v12;
using Torderel.ZUGFeRD.v211;

using CrossIndustryInvoiceType_201 = Torderel.ZUGFeRD.v201.CrossIndustryInvoiceType;
using InvoiceType_5 = Torderel.ZUGFeRD.v5.InvoiceType;
using InvoiceType_6 = Torderel.ZUGFeRD.v6.InvoiceType;

namespace Torderel.ZUGFeRD.ServiceBus.Steps
{
    [WorkItem(typeof(BusinessObjectGenerationStep))]
    public class BusinessObjectGenerationStep : BaseProcessStep
    {
        /// <summary>
        /// Cached trace service. When GenerateBusinessObject is called directly, it may be filled
        /// from that method's argument instead of from the root work item.
        /// </summary>
        private IBenchmarkTraceService benchmarkTraceService;
        /// <summary>
        /// Each serializer is built on first use by the matching property below and reused for the
        /// life of this step instance, because constructing an XmlSerializer for a type is costly.
        /// </summary>
        private XmlSerializer serializerV5;
        private XmlSerializer serializerV6;
        private XmlSerializer serializerV12;
        private XmlSerializer serializerV201;
        private XmlSerializer serializerV211;

        /// <summary>
        /// Compared exactly against InvoiceInfo.Version in GenerateBusinessObject; a version string
        /// that differs in any character matches none of them.
        /// </summary>
        private const string NamespaceV5 = "urn:un:unece:uncefact:data:standard:cbfbuy:5";
        private const string NamespaceV6 = "urn:un:unece:uncefact:data:standard:invoice:6";
        private const string NamespaceV12 = "urn:ferd:crossindustrydocument:invoice:1p0";
        private const string NamespaceV20 = "urn:un:unece:uncefact:data:standard:crossindustryinvoice:100";

        private XmlSerializer SerializerV5 => this.serializerV5 ?? (this.serializerV5 = new XmlSerializer(typeof(InvoiceType_5)));
        private XmlSerializer SerializerV6 => this.serializerV6 ?? (this.serializerV6 = new XmlSerializer(typeof(InvoiceType_6)));
        private XmlSerializer SerializerV12 => this.serializerV12 ?? (this.serializerV12 = new XmlSerializer(typeof(CrossIndustryDocumentType)));
        private XmlSerializer SerializerV201 => this.serializerV201 ?? (this.serializerV201 = new XmlSerializer(typeof(CrossIndustryInvoiceType_201)));
        private XmlSerializer SerializerV211 => this.serializerV211 ?? (this.serializerV211 = new XmlSerializer(typeof(CrossIndustryInvoiceType)));

        private IBenchmarkTraceService BenchmarkTraceService => this.benchmarkTraceService ?? (this.benchmarkTraceService = this.RootWorkItem.Services.Get<IBenchmarkTraceService>());

        protected override void ExecuteInternal(Acknowledgement ticket)
        {
            using (this.BenchmarkTraceService.TraceScope("Execute BusinessObjectGenerationStep"))
            {
                Tracer.Information(Namespace.TraceCategory, "Execution of BUSINESS OBJECT GENERATION STEP");

                // This fresh Invoice carries the error for the early exit below. When a version
                // matches, the mapped object replaces it.
                var invoiceObject = new Invoice();

                // Get the InvoiceInfo with zugferd xml and version
                InvoiceInfo zugferdVersionAndXml;
                var hasResult = this.Repository.TryGetSingularContent(out zugferdVersionAndXml);

                // With no InvoiceInfo in the repository, the step reports an error result and
                // stores nothing.
                if (!hasResult)
                {
                    var externalResultObject = new Result
                    {
                        ResultMessage = "Es ist kein XML zur Datenextraktion vorhanden",
                        ResultType = ResultType.Error
                    };

                    Tracer.Information(Namespace.TraceCategory, "Keine ZUGFeRD-Objekt-Generierung möglich " + externalResultObject.ResultMessage);

                    this.CurrentRequest.Result.Add(externalResultObject);
                    return;
                }

                // GenerateBusinessObject appends this same sentence to InfoText on failure. Input
                // that was already rejected is therefore reported as an error Invoice without
                // deserialising it again.
                if (zugferdVersionAndXml.InfoText != null && zugferdVersionAndXml.InfoText.Contains("Die Datenstruktur ist nicht ZUGFeRD-konform."))
                {
                    invoiceObject.ResultType = ResultType.Error;
                    invoiceObject.ResultMessage = "Die Datenstruktur ist nicht ZUGFeRD-konform.";

                    Tracer.Information(Namespace.TraceCategory, "Keine ZUGFeRD-Objekt-Generierung möglich, da das XML nicht valide ist.");

                    this.CurrentRequest.Result.Add(invoiceObject);
                    return;
                }

                // The Invoice is passed by ref because the version-specific methods replace it
                // with a new object from the mapping. The Store and Add below therefore see the
                // mapped object.
                this.GenerateBusinessObject(zugferdVersionAndXml, ref invoiceObject, this.BenchmarkTraceService, this.Repository);

                // Store objects and add to the result
                this.Repository.Store(invoiceObject);

                this.CurrentRequest.Result.Add(invoiceObject);
            }
        }

        /// <summary>
        /// Public entry that works without ExecuteInternal: the caller supplies the trace service
        /// and repository, and the Invoice variable it passes is overwritten when the version
        /// matches. Failures are never thrown. They are recorded in the Invoice's ResultType and
        /// ResultMessage and, except for an unknown version, appended to zugferdXml.InfoText.
        /// </summary>
        public void GenerateBusinessObject(InvoiceInfo zugferdXml,  ref Invoice invoice,  IBenchmarkTraceService _benchmarkTraceService,  IRepository repository)
        {
            // Keeps a service this instance already holds and otherwise adopts the argument, so
            // the trace scopes in the GetInvoice methods have a service. If both are null, the
            // property falls back to the root work item.
            this.benchmarkTraceService = this.benchmarkTraceService ?? _benchmarkTraceService;

            try
            {
                // Get result according to ZUGFeRD version
                switch (zugferdXml.Version)
                {
                    case NamespaceV5:
                        this.GetInvoiceV5(zugferdXml.Xml, ref invoice, repository);
                        break;

                    case NamespaceV6:
                        this.GetInvoiceV6(zugferdXml.Xml, ref invoice, repository);
                        break;

                    case NamespaceV12:
                        this.GetInvoiceV12(zugferdXml.Xml, ref invoice, repository);
                        break;

                    case NamespaceV20:
                        this.GetInvoiceV20(zugferdXml.Xml, ref invoice, repository);
                        break;

                    default:
                        // No type fits this version, so no object is generated.
                        invoice.ResultType = ResultType.Error;
                        invoice.ResultMessage = "Unbekannte Version: " + zugferdXml.Version;
                        return;
                }

                
                // Check for Test Invoice
                if (invoice.IsTestInvoice)
                {
                    zugferdXml.InfoText += " Testrechnung.";
                    TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.TestInvoice");
                }
                // Reached only when deserialisation and mapping both succeeded.
                invoice.ResultType = ResultType.Information;
            }
            catch (InvalidOperationException exception)
            {
                // XmlSerializer.Deserialize throws InvalidOperationException when the XML is
                // malformed or its root element does not fit the target type.
                Tracer.ErrorException(Namespace.TraceCategory, exception);

                // The leading space separates this sentence from any earlier InfoText. It is the
                // text ExecuteInternal checks InfoText for before generating an object.
                zugferdXml.InfoText += " Die Datenstruktur ist nicht ZUGFeRD-konform.";

                invoice.ResultType = ResultType.Error;
                invoice.ResultMessage = "Die Datenstruktur ist nicht ZUGFeRD-konform.";

                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.Error.XmlNotValid");
            }
            catch (Exception exception)
            {
                // Any other failure, such as one thrown by a mapping class, is reported exactly
                // like a deserialisation error.
                Tracer.ErrorException(Namespace.TraceCategory, exception);

                zugferdXml.InfoText += " Die Datenstruktur ist nicht ZUGFeRD-konform.";

                invoice.ResultType = ResultType.Error;
                invoice.ResultMessage = "Die Datenstruktur ist nicht ZUGFeRD-konform.";

                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.Error.XmlNotValid");
            }
        }

        /// <summary>
        /// Get ZUGFeRD V1 object.
        /// </summary>
        /// <param name="xml">The ZUGFeRD XML string</param>
        /// <param name="invoiceObject">The result</param>
        private void GetInvoiceV5(string xml, ref Invoice invoiceObject, IRepository repository)
        {
            InvoiceType_5 result = null;

            Tracer.Information(Namespace.TraceCategory,"Try get object for ZUGFeRD-Version 5");

            using (this.BenchmarkTraceService.TraceScope("Deserialize XML data"))
            {
                result = this.DeserializeInvoiceV5(xml);
            }

            // Mapping runs only after deserialisation succeeded. If either step throws,
            // invoiceObject keeps its earlier value and nothing is stored.
            using (this.BenchmarkTraceService.TraceScope("Build Business object"))
            {
                invoiceObject = InvoiceObjectMappingV5.GetObject(result);
            }

            TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.Version.V1_0_RC");
            // The raw deserialised document is stored next to the Invoice that ExecuteInternal
            // stores afterwards.
            repository.Store(result);
        }

        /// <summary>
        /// Get Faktura object.
        /// </summary>
        /// <param name="xml">The Faktura XML string</param>
        /// <param name="invoiceObject">The result</param>
        private void GetInvoiceV6(string xml, ref Invoice invoiceObject, IRepository repository)
        {
            InvoiceType_6 result = null;

            Tracer.Information(Namespace.TraceCategory,"Try get object for ZUGFeRD-Version 6");

            using (this.BenchmarkTraceService.TraceScope("Deserialize XML data"))
            {
                result = this.DeserializeInvoiceV6(xml);
            }

            using (this.BenchmarkTraceService.TraceScope("Build Business object"))
            {
                invoiceObject = InvoiceObjectMappingV6.GetObject(result);
            }

            TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.Version.V1_0_Beta");
            // As with the other versions, storing happens last, so a failed mapping leaves no
            // partial content in the repository.
            repository.Store(result);
        }

        /// <summary>
        /// Get ZUGFeRD V1 object.
        /// </summary>
        /// <param name="xml">The ZUGFeRD XML string</param>
        /// <param name="invoiceObject">The result</param>
        private void GetInvoiceV12(string xml, ref Invoice invoiceObject, IRepository repository)
        {
            CrossIndustryDocumentType result = null;

            Tracer.Information(Namespace.TraceCategory,"Try get object for ZUGFeRD-Version 12");

            using (this.BenchmarkTraceService.TraceScope("Deserialize XML data"))
            {
                result = this.DeserializeInvoiceV12(xml);
            }

            using (this.BenchmarkTraceService.TraceScope("Build Business object"))
            {
                // The mapping result replaces the caller's Invoice through the ref parameter.
                invoiceObject = InvoiceObjectMappingV12.GetObject(result);
            }

            TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.Version.V1_0");
            repository.Store(result);
        }


        /// <summary>
        /// Get ZUGFeRD V20 object.
        /// </summary>
        /// <param name="xml">The ZUGFeRD XML string</param>
        /// <param name="invoiceObject">The result</param>
        private void GetInvoiceV20(string xml, ref Invoice invoiceObject, IRepository repository)
        {
            CrossIndustryInvoiceType result = null;

            Tracer.Information(Namespace.TraceCategory,"Try get object for ZUGFeRD-Version 21");

            using (this.BenchmarkTraceService.TraceScope("Deserialize XML data"))
            {
                // Documents with the crossindustryinvoice:100 version are read with the v211 type
                // and mapped with InvoiceObjectMappingV211.
                result = this.DeserializeInvoiceV211(xml);
            }

            using (this.BenchmarkTraceService.TraceScope("Build Business object"))
            {
                invoiceObject = InvoiceObjectMappingV211.GetObject(result);
            }

            TraceEvent.Trace(PerfAnalyzerModule.Interaction, "BusinessObject.Version.V2_0");
            repository.Store(result);
        }


        /// <summary>
        /// Deserialize Faktura object version 5.
        /// </summary>
        /// <param name="invoice">The Faktura XML string</param>
        /// <returns>The deserialized Faktura object.</returns>
        private InvoiceType_5 DeserializeInvoiceV5(string invoice)
        {
            // Each call reads the whole string through a new StringReader while sharing the cached
            // serializer. Empty or malformed XML makes Deserialize throw, and
            // GenerateBusinessObject catches that.
            return (InvoiceType_5)this.SerializerV5.Deserialize(new StringReader(invoice));
        }

        /// <summary>
        /// Deserialize Faktura object version 6.
        /// </summary>
        /// <param name="invoice">The Faktura XML string</param>
        /// <returns>The deserialized Faktura object.</returns>
        private InvoiceType_6 DeserializeInvoiceV6(string invoice)
        {
            return (InvoiceType_6)this.SerializerV6.Deserialize(new StringReader(invoice));
        }

        /// <summary>
        /// Deserialize ZUGFeRD object version 1.0.
        /// </summary>
        /// <param name="invoice">The ZUGFeRD XML string</param>
        /// <returns>The deserialized ZUGFeRD V1 object.</returns>
        private CrossIndustryDocumentType DeserializeInvoiceV12(string invoice)
        {
            return (CrossIndustryDocumentType) this.SerializerV12.Deserialize(new StringReader(invoice));
        }

        /// <summary>
        /// Deserialize ZUGFeRD object version 2.0 Namespace 2.01.
        /// </summary>
        /// <param name="invoice">The ZUGFeRD XML string</param>
        /// <returns>The deserialized ZUGFeRD V2 object.</returns>
        private CrossIndustryInvoiceType_201 DeserializeInvoiceV201(string invoice)
        {
            return (CrossIndustryInvoiceType_201) this.SerializerV201.Deserialize(new StringReader(invoice));
        }

        /// <summary>
        /// Deserialize ZUGFeRD object version 2.0 Namespace 2.1.1.
        /// </summary>
        /// <param name="invoice">The ZUGFeRD XML string</param>
        /// <returns>The deserialized ZUGFeRD V2 object.</returns>
        private CrossIndustryInvoiceType DeserializeInvoiceV211(string invoice)
        {
            // Uses the CrossIndustryInvoiceType imported from the v211 namespace, not the v201
            // alias.
            return (CrossIndustryInvoiceType) this.SerializerV211.Deserialize(new StringReader(invoice));
        }

        protected override void RollbackInternal(Acknowledgement ticket)
        {
        }
    }
}
