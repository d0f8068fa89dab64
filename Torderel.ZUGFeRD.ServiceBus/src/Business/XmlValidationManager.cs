/*
 * Checks an XML string against an XSD schema that lies below the assembly folder, in either the
 * XInvoice or the Zugferd subfolder. The schema is loaded into reader settings whose validation
 * handler clears validationCallbackResult on every error. The whole document is then read once,
 * and that flag is the result. Because the flag is shared between the call and the handler, one
 * instance should validate one document at a time.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Policy;
using System.Xml;
using System.Xml.Schema;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.ServiceBus.Tracing;

namespace Torderel.ZUGFeRD.ServiceBus.Business
{
    internal class XmlValidationManager
    {
        private readonly WorkItem workItem;
        private const string XInvoice = "XInvoice";
        private const string Zugferd = "Zugferd";

        /// <summary>
        /// Result of the current validation. It is reset at the start of each call and set to false
        /// by ValidationCallback or by a parse exception.
        /// </summary>
        private bool validationCallbackResult = true;

        public XmlValidationManager(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        internal bool SchemaValidationForXInvoice(string xmlString, string xsdPath)
        {
            return SchemaValidationForXmlDocument(xmlString, xsdPath, XInvoice);
        }

        internal bool SchemaValidationForZugferd(string xmlString, string xsdPath)
        {
            return SchemaValidationForXmlDocument(xmlString, xsdPath, Zugferd);
        }

        /// <summary>
        /// Returns true only when the schema is found and reading the document raises neither a
        /// validation error nor an exception.
        /// </summary>
        private bool SchemaValidationForXmlDocument(string xmlString, string xsdPath, string basePath)
        {
            // The reset comes first, so a failure from an earlier call cannot carry over into this
            // one.
            validationCallbackResult = true;
            using var tracingMethod = Tracer.TraceMethod(Namespace.TraceCategory, Level.Information, new object[] { xsdPath });
            if (string.IsNullOrEmpty(xsdPath))
            {
                return false;
            }
            using var perfTrace = workItem.Services.Get<IBenchmarkTraceService>().TraceScope("Validate XML Document");
            var absolutePathToXsd = GetXmlSchema(xsdPath, basePath);
            if (string.IsNullOrEmpty(absolutePathToXsd))
            {
                return false;
            }
            using var reader = new StringReader(xmlString);
            // sonarqube S1186: Add a nested comment explaining why this method is empty, throw a NotSupportedException or complete the implementation.
            // false positive: Methodenstück macht genau das, was man möchte, eine Exception wird mit der Methode abgefangen.
            var xmlReader = XmlReader.Create(reader, GetXmlReaderSettings(absolutePathToXsd));
            try
            {
                // Validation happens while Read moves through the document; errors reach
                // ValidationCallback, and malformed XML throws into the catch below.
                do { } while (xmlReader.Read());
            }
            catch (Exception ex)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while parsing XML");
                Tracer.Information(Namespace.TraceCategory, ex);
                validationCallbackResult = false;
            }

            return validationCallbackResult;
        }

        /// <summary>
        /// Builds schema validation settings that report warnings, ignore DTDs and send every event
        /// to ValidationCallback. The schema is compiled before the settings are returned.
        /// </summary>
        private XmlReaderSettings GetXmlReaderSettings(string absolutePathToXsd)
        {
            var settings = new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema,
            };

            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.ValidationEventHandler += ValidationCallback;

            // The secure resolver is given evidence for the schema's own folder and loads any
            // imported or included schema files.
            var evidence = XmlSecureResolver.CreateEvidenceForUrl(new FileInfo(absolutePathToXsd).DirectoryName);
            var xmlResolver = new XmlSecureResolver(new XmlUrlResolver(), evidence);
            settings.Schemas.XmlResolver = xmlResolver;
            using (var xsdStream = new FileStream(absolutePathToXsd, FileMode.Open, FileAccess.Read))
            using (var xsdReader = XmlReader.Create(xsdStream, settings, absolutePathToXsd))
            {
                settings.Schemas.Add(null, xsdReader);
            }
            settings.Schemas.Compile();
            return settings;
        }

        /// <summary>
        /// Only errors fail validation; warnings are traced and ignored. The line and position read
        /// n/a when the event carries no exception.
        /// </summary>
        private void ValidationCallback(object sender, ValidationEventArgs e)
        {
            using var tracingMethod = Tracer.TraceMethod(Namespace.TraceCategory, Level.Information, new object[] { e.Severity, e.Message });
            if (e.Severity == XmlSeverityType.Error)
            {
                var line = e.Exception == null ? "n/a" : e.Exception.LineNumber.ToString();
                var position = e.Exception == null ? "n/a" : e.Exception.LinePosition.ToString();

                Tracer.Information(Namespace.TraceCategory, "Error while validating schema; Line {0} - Position {1}", line, position);
                Tracer.Information(Namespace.TraceCategory, e.Message);
                validationCallbackResult = false;
            }
        }

        /// <summary>
        /// Combines the assembly folder, basePath and xsdPath, for example
        /// assemblyDir\XInvoice\a.xsd for xsdPath a.xsd, and returns null when that file does not
        /// exist.
        /// </summary>
        private static string GetXmlSchema(string xsdPath, string basePath)
        {
            using var tracingMethod = Tracer.TraceMethod(Namespace.TraceCategory, Level.Information, new object[] { xsdPath });
            var currentFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (string.IsNullOrEmpty(currentFilePath))
            {
                Tracer.Information(Namespace.TraceCategory, "Es wurde kein Ordner der ausgeführten Dll gefunden.");
                return null;
            }

            var absolutePathToXsd = Path.Combine(currentFilePath, basePath, xsdPath);
            if (!File.Exists(absolutePathToXsd))
            {
                Tracer.Information(Namespace.TraceCategory, $"Es wurde kein {absolutePathToXsd} gefunden.");
                return null;
            }

            return absolutePathToXsd;
        }
    }
}
