/*
 * Reads metadata about an invoice's embedded XML from a PDF's XMP metadata string. Create first
 * picks a field prefix by plain text search, then streams the XML with XmlReader. It takes
 * DocumentFileName and ConformanceLevel either from attributes of rdf:Description or from prefixed
 * elements, and takes NamespaceUri from a pdfaSchema namespaceURI element. The first value found
 * for each field wins, the scan stops once all three are known, and NormalizeXmlValues then turns
 * any still missing into empty strings. GetPdfMetaDataValue is a separate substring search marked
 * obsolete.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Torderel.Framework.Diagnostics;

namespace Torderel.ZUGFeRD.ServiceBus.BusinessObjects
{
    /// <summary>
    /// The class contains metadata of the embedded xml file.
    /// </summary>
    public class XmlExtract
    {
        /// <summary>
        /// These are compared against reader.Name, which includes the prefix, so the prefixed
        /// spellings must match the metadata exactly. An rdf:Description written with another
        /// prefix is not recognized.
        /// </summary>
        private const string RdfDescriptionTag = "rdf:Description";
        private const string DocumentFilenameTag = "DocumentFileName";
        private const string ConformanceLevelTag = "ConformanceLevel";
        private const string PdfaSchemaPrefix = "pdfaSchema";
        private const string NamespaceUriTag = "namespaceURI";
        /// <summary>
        /// Used twice: in the raw-text prefix test for a schema declared as default namespace, and
        /// in the namespace-based match that works whatever prefix the metadata binds to it.
        /// </summary>
        private const string PdfaSchemaUri = "http://www.aiim.org/pdfa/ns/schema#";
        /// <summary>
        /// Only namespace values starting with this text are accepted; any other value is ignored
        /// and the scan goes on looking.
        /// </summary>
        private const string NameSpaceUriPrefix = "urn:";

        /// <summary>
        /// Represents the embedded XML document in pdf metadata as text.
        /// </summary>
        public string XmlString { get; set; }

        /// <summary>
        /// Represents the zugfeed version number.
        /// e.g. 1.0, 2.0.2, 2.1
        /// </summary>
        public ZugFerdVersion ZugFerdVersion { get; set; }

        /// <summary>
        /// Represents the profile of this zugferd invoice.
        /// e.g. Minimum, Basic, etc.
        /// </summary>
        public string Profile { get; set; }

        /// <summary>
        /// Represents the namespace uri of this invoice.
        /// e.g. urn:xoev-de:kosit:standard:xrechnung_1.0
        /// </summary>
        public string NamespaceUri { get; private set; }

        /// <summary>
        /// Represents the conformance level of this invoice.
        /// e.g. 1
        /// </summary>
        public string ConformanceLevel { get; private set; }

        /// <summary>
        /// Represents the original document filename.
        /// e.g. ZUGFeRD-invoice.xml
        /// </summary>
        public string DocumentFileName { get; private set; }

        /// <summary>
        /// Represents the used prefix in PDF meta data.
        /// e.g fx, zf
        /// </summary>
        public string Prefix { get; private set; }

        /// <summary>
        /// Prevents a default instance of the <see cref="XmlExtract"/> class from being created.
        /// </summary>
        private XmlExtract()
    {
    }

        /// <summary>
        /// A null argument returns before normalization, so in that one case NamespaceUri,
        /// ConformanceLevel, DocumentFileName and Prefix all stay null. Every other path returns
        /// non-null strings for the first three.
        /// </summary>
        public static XmlExtract Create(string pdfMetaData)
        {
            var result = new XmlExtract();
            if (pdfMetaData == null)
            {
                return result;
            }

            // Decided by plain substring search before any XML parsing, so it holds even if
            // parsing later fails. For example, metadata containing
            // <pdfaSchema:prefix>fx</pdfaSchema:prefix> gives "fx", and the scan then looks for
            // fx:DocumentFileName and fx:ConformanceLevel; any other metadata falls back to "zf".
            result.Prefix = pdfMetaData.Contains($"<{PdfaSchemaPrefix}:prefix>fx<") || pdfMetaData.Contains($"xmlns=\"{PdfaSchemaUri}\">fx<") ? "fx" : "zf";

            try
            {
                using var textReader = new StringReader(pdfMetaData);
                // we don`t support Dtd
                var xmlReaderSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using var reader = XmlReader.Create(textReader, xmlReaderSettings);

                while (reader.Read())
                {
                    // Only start tags are examined; text, whitespace, comments and end tags are
                    // passed over.
                    if (!reader.IsStartElement())
                    {
                        continue;
                    }

                    // Captured before any read, because ReadElementContentAsString moves the
                    // reader past the element. After that, reader.Name no longer refers to this
                    // element.
                    var startElementName = reader.Name;
                    // Attribute form, where the values sit on rdf:Description itself, such as
                    // zf:ConformanceLevel="...". GetAttribute returns null when absent, so a later
                    // element can still fill the field.
                    if (startElementName == RdfDescriptionTag && reader.HasAttributes)
                    {
                        if (result.DocumentFileName == null)
                        {
                            result.DocumentFileName = reader.GetAttribute(result.Prefix + ":" + DocumentFilenameTag);
                        }

                        if (result.ConformanceLevel == null)
                        {
                            result.ConformanceLevel = reader.GetAttribute(result.Prefix + ":" + ConformanceLevelTag);
                        }
                    }

                    // Element form with the literal pdfaSchema prefix. ReadElementContentAsString
                    // returns the element's text and leaves the reader after its end tag.
                    if (result.NamespaceUri == null && startElementName == (PdfaSchemaPrefix + ":" + NamespaceUriTag))
                    {
                        var val = reader.ReadElementContentAsString();
                        if (val.StartsWith(NameSpaceUriPrefix))
                        {
                            result.NamespaceUri = val;
                        }
                    }

                    // Same lookup matched by namespace URI and local name instead of prefix. This
                    // covers metadata that declares the schema namespace under another prefix or
                    // as the default.
                    if (result.NamespaceUri == null && reader.LocalName == NamespaceUriTag && reader.NamespaceURI == PdfaSchemaUri)
                    {
                        var val = reader.ReadElementContentAsString();
                        if (val.StartsWith(NameSpaceUriPrefix))
                        {
                            result.NamespaceUri = val;
                        }
                    }

                    // Element form for the file name, using the prefix detected above. A value
                    // already found as an attribute is kept.
                    if (result.DocumentFileName == null && startElementName == (result.Prefix + ":" + DocumentFilenameTag))
                    {
                        result.DocumentFileName = reader.ReadElementContentAsString();
                    }

                    if (result.ConformanceLevel == null && reader.NodeType == XmlNodeType.Element && reader.Name == (result.Prefix + ":" + ConformanceLevelTag))
                    {
                        result.ConformanceLevel = reader.ReadElementContentAsString();
                    }

                    // Stops as soon as all three fields are known; the rest of the metadata is
                    // never read.
                    if (result.NamespaceUri != null && result.ConformanceLevel != null && result.DocumentFileName != null)
                    {
                        break;
                    }
                }
            }
            catch (Exception exception) when (exception.IsCatchingAllowed())
            {
                Tracer.Error(Namespace.TraceCategory, exception);
            }

            // After this call, the three string fields are never null, so callers need no null
            // checks on them.
            result.NormalizeXmlValues();
            return result;
        }

        /// <summary>
        /// provide mandatory values
        /// </summary>
        private void NormalizeXmlValues()
        {
            // Only these three properties are normalized; Prefix, Profile, XmlString and
            // ZugFerdVersion are left as they are.
            if (this.NamespaceUri == null)
            {
                this.NamespaceUri = string.Empty;
            }

            if (this.ConformanceLevel == null)
            {
                this.ConformanceLevel = string.Empty;
            }

            if (this.DocumentFileName == null)
            {
                this.DocumentFileName = string.Empty;
            }
        }

        /// <summary>
        /// Parses a xml attribute string from PdfMetaData
        /// </summary>
        /// <param name="pdfMetaData">
        ///     XML String from ZUGFeRD invoice
        ///     Example 1:
        ///     &lt;rdf:Description rdf:about="" xmlns:pdfaid="http://www.aiim.org/pdfa/ns/id/"
        ///     xmlns:zf="urn:ferd:pdfa:CrossIndustryDocument:invoice:1p0#"&gt;
        ///     &lt;zf:DocumentType&gt;INVOICE&lt;/zf:DocumentType&gt;
        ///     &lt;zf:ConformanceLevel&gt;MINIMUM&lt;/zf:ConformanceLevel&gt;
        ///     Example 2: (with missing end tag slash)
        ///     &lt;rdf:Description rdf:about="" xmlns:pdfaid="http://www.aiim.org/pdfa/ns/id/"
        ///     xmlns:zf="urn:ferd:pdfa:CrossIndustryDocument:invoice:1p0#"&gt;
        ///     &lt;zf:DocumentType&gt;INVOICE&lt;zf:DocumentType&gt;
        ///     Example 3: (with missing Prefix "zf" in Metadata from Legacy-Tool)
        ///     &lt;rdf:Description rdf:about="" xmlns:pdfaid="http://www.aiim.org/pdfa/ns/id/"&gt;
        ///     &lt;DocumentType&gt;INVOICE&lt;/DocumentType&gt;
        /// </param>
        /// <param name="element">searchable element name</param>
        /// <remarks>this function takes lazy logical decision</remarks>
        /// <returns>value of zugferd meta information</returns>
        [Obsolete("for tests & performance comparison only")]
        public static string GetPdfMetaDataValue(string pdfMetaData, string element)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(pdfMetaData))
                {
                    // Wert zwischen Start- und Endtag suchen:
                    // <Element>VALUE</Element>
                    // Kapseln in try-catch, denn falsche strings liefern eine IndexOutOfBoundException!
                    string value = string.Empty;
                    int tag = -1; // start position of Value in Metadata
                    int count = 0; // length of Value in Metadata

                    string elementStart = "<" + element + ">";
                    string elementEnd = "</" + element + ">";
                    // Both tags are searched case-insensitively by their last occurrence. For
                    // example, with element "a" and text "<a>x</a>", the start is at 0, tag
                    // becomes 3, the end tag is at 4, and count is 1, giving "x".
                    tag = pdfMetaData.LastIndexOf(elementStart, System.StringComparison.InvariantCultureIgnoreCase);
                    if (tag > -1)
                    {
                        tag += elementStart.Length;
                        // A missing end tag makes LastIndexOf return -1, so count turns negative
                        // and the attribute search below is used instead.
                        count = pdfMetaData.LastIndexOf(elementEnd, System.StringComparison.InvariantCultureIgnoreCase) - tag;
                    }

                    // An empty element such as "<a></a>" gives count 0 and also falls through to
                    // the attribute search.
                    if (count > 0)
                    {
                        // Fund (Element had endTag):
                        value = pdfMetaData.Substring(tag, count);
                    }
                    else
                    {
                        // if no endTag is found, search attribute
                        // <Element=VALUE>
                        tag = pdfMetaData.LastIndexOf(element + "=", System.StringComparison.InvariantCultureIgnoreCase);
                        if (tag > -1)
                        {
                            // Skips the element name, the equals sign and the opening quote. For
                            // example, in ConformanceLevel="1", tag lands on the character 1.
                            tag += element.Length + 2;
                            var valueB = new StringBuilder();
                            // Collects at most 255 characters, stopping at the first single or
                            // double quote. If the string ends first, indexing past its end raises
                            // IndexOutOfRangeException, and the method returns null.
                            for (int i = tag; i < tag + 255; i++)
                            {
                                if (pdfMetaData[i] == '"' || pdfMetaData[i] == '\'')
                                {
                                    break;
                                }

                                valueB.Append(pdfMetaData[i]);
                            }

                            value = valueB.ToString();
                        }
                    }

                    // Erkennung von Attributen rausfiltern
                    if (value.StartsWith(" "))
                    {
                        value = value.TrimStart(' ');
                    }

                    if (value.EndsWith(" "))
                    {
                        value = value.TrimEnd(' ');
                    }

                    Tracer.Information(Namespace.TraceCategory, "MetaData search result of <{0}> is \"{1}\"", element, value);
                    return value;
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                Tracer.Error(Namespace.TraceCategory, "Value {0} could not be extracted from PdfMetadata; Details:\n{1}", element, ex);
                return null;
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, "Value {0} could not be extracted from PdfMetadata, maybe corrupt PDFMetadata; Details: {1}", element, ex);
                return null;
            }

            // Reached only when the input is null, empty or whitespace; every other path returns
            // or catches inside the try.
            Tracer.Information(Namespace.TraceCategory, "No Metadata for search available! Check consistency of PDF or Thirdparty Tool Compatibility");
            return null;
        }
    }
}
