/*
 * Identifies an extracted invoice by the namespace of its root element and compares it with the
 * scenario catalogue. When the scenario's version equals the extract's ZUGFeRD version, the
 * InvoiceInfo includes the matching XSD path. When the versions differ but the root element is
 * listed as a supported invoice element, the InvoiceInfo is marked as a version conflict. In every
 * other case the result is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.ServiceBus.BusinessObjects;
using Torderel.ZUGFeRD.ServiceBus.Tracing;

namespace Torderel.ZUGFeRD.ServiceBus.Business
{
    internal class ZUGFeRDManager
    {
        private readonly WorkItem workItem;

        public ZUGFeRDManager(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        internal InvoiceInfo GetXmlInvoiceInfo(XmlExtract xmlExtract, XmlDocument scenarioXml)
        {
            using var tracingMethod = Tracer.TraceMethod(Namespace.TraceCategory, Level.Information);
            var perfTrace = workItem.Services.Get<IBenchmarkTraceService>();
            using var scope = perfTrace.TraceScope("GetXmlInvoiceType");
            return ReadInvoiceInfoFromXml(xmlExtract, scenarioXml);
        }

        /// <summary>
        /// Looks only at the first element, the root, because the loop returns on the first element
        /// it meets. Empty input, an unknown namespace and any exception that may be caught all
        /// return null.
        /// </summary>
        private InvoiceInfo ReadInvoiceInfoFromXml(XmlExtract xmlExtract, XmlDocument scenarioXml)
        {
            var xmlString = xmlExtract.XmlString;
            if (string.IsNullOrWhiteSpace(xmlString))
            {
                return null;
            }

            try
            {
                using var stringReader = new StringReader(xmlString);
                using var reader = new XmlTextReader(stringReader);
                // With no resolver, the reader does not load external resources referenced by the
                // document.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    // The namespace is lowercased, and XPath equality is case-sensitive, so the
                    // namespace values in the catalogue must be lowercase to match.
                    var scenarioXPath = $"/scenarios/scenario[namespace = '{reader.NamespaceURI.ToLower()}']";
                    var suitableScenario = scenarioXml.SelectSingleNode(scenarioXPath);
                    if (suitableScenario == null)
                    {
                        return null;
                    }

                    var scenarioVersionText = suitableScenario.SelectSingleNode("version")?.InnerText;
                    // A missing version element gives null, which Convert.ToInt32 turns into 0.
                    // Text that is not a number throws, and the catch returns null.
                    int scenarioVersion = Convert.ToInt32(scenarioVersionText);

                    return CreateInvoiceInfoByZugferdVersion(xmlExtract, scenarioXml, scenarioVersion, reader, suitableScenario);
                }
            }
            catch (Exception ex) when (ex.IsCatchingAllowed())
            {
                Tracer.Error(Namespace.TraceCategory, ex);
            }

            return null;
        }

        private InvoiceInfo CreateInvoiceInfoByZugferdVersion(XmlExtract xmlExtract, XmlDocument scenarioXml, int version, XmlTextReader xmlTextReader, XmlNode suitableScenario)
        {
            if (version == (int)xmlExtract.ZugFerdVersion)
            {
                return new InvoiceInfo
                {
                    Version = xmlTextReader.NamespaceURI.ToLower(),
                    Xml = xmlExtract.XmlString,
                    XmlInvoiceType = XmlInvoiceType.Zugferd,
                    Profile = xmlExtract.Profile,
                    InfoText = "Rechnung im Format ZUGFeRD.",
                    XsdPath = GetXsdPathFromScenario(suitableScenario, xmlExtract.Profile)
                };
            }

            // The root's local name is lowercased before the lookup, so the catalogue entries must
            // be lowercase as well. The conflict result carries no XsdPath.
            if (GetSupportedInvoiceElements(scenarioXml).Contains(xmlTextReader.LocalName.ToLower()))
            {
                return new InvoiceInfo
                {
                    Version = xmlTextReader.NamespaceURI.ToLower(),
                    Xml = xmlExtract.XmlString,
                    XmlInvoiceType = XmlInvoiceType.Zugferd,
                    Profile = xmlExtract.Profile,
                    InfoText = ZUGFeRDConformanceResult.XmlVersionConflict.ToString()
                };
            }
            return null;
        }

        /// <summary>
        /// Picks the schema location for the profile. No profile entries give an empty string, and
        /// a single entry is used whatever the profile is. With several entries, profiles are
        /// compared without spaces and ignoring case, so "EN 16931" matches "EN16931". No match
        /// gives an empty string, and a matched entry without a location gives null. With several
        /// entries the profile must not be null.
        /// </summary>
        private string GetXsdPathFromScenario(XmlNode suitableScenario, string xmlExtractProfile)
        {
            var xsdNodeList = suitableScenario.SelectNodes("descendant::validateWithXmlSchema/profile");
            if (xsdNodeList == null || xsdNodeList.Count == 0)
            {
                return string.Empty;
            }

            if (xsdNodeList.Count == 1)
            {
                return xsdNodeList.Item(0)?.ParentNode?.SelectSingleNode("location")?.InnerText;
            }

            xmlExtractProfile = xmlExtractProfile.Replace(" ", string.Empty);
            foreach (XmlNode xsdNode in xsdNodeList)
            {
                if (string.Equals(xsdNode.InnerText.Replace(" ", string.Empty), xmlExtractProfile, StringComparison.CurrentCultureIgnoreCase))
                {
                    return xsdNode.ParentNode?.SelectSingleNode("location")?.InnerText;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the texts of the supported invoice elements in document order; an empty array
        /// means that no version conflict can be reported.
        /// </summary>
        private string[] GetSupportedInvoiceElements(XmlDocument scenarioDocument)
        {
            var xmlNodeList = scenarioDocument.SelectNodes("/scenarios/supportedInvoiceElements/element");
            if (xmlNodeList == null)
            {
                return new string[0];
            }

            IList<string> supportedInvoiceElements = new List<string>();
            foreach (XmlNode node in xmlNodeList)
            {
                supportedInvoiceElements.Add(node.InnerText);
            }

            return supportedInvoiceElements.ToArray();
        }
    }
}
