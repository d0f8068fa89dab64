/*
 * Recognises an XML e-invoice by running each scenario's match XPath from a scenario document
 * against the invoice, and builds an InvoiceInfo from the first scenario that hits, using its
 * schema name and location. The schema name decides a version string. That string picks a CII or
 * UBL attachment strategy, and the strategy supplies the XPaths used to collect base64 embedded
 * documents or, failing that, external references. Namespace prefixes declared per scenario fill
 * an XmlNamespaceManager, and both the prefixes and the match queries go through the same text
 * rewrite so that they agree. Two static helpers build file paths relative to the running
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.ServiceBus.BusinessObjects;

namespace Torderel.ZUGFeRD.ServiceBus.Business
{
    /// <summary>
    /// Class for handling X-Invoices
    /// </summary>
    internal class XInvoiceManager
    {
        /// <summary>
        /// Gets the full path of the relative path under the current executing assembly base path
        /// </summary>
        /// <param name="relativePath">The relative path</param>
        /// <returns></returns>
        public static string GetFilePathRelativeToExecutingAssembly(string relativePath)
        {
            using (TraceScope trace = new(XInvoiceManagerModule.GetFilePathRelativeToExecutingAssembly, "relativePath: " + relativePath))
            {
                // GetDirectoryName strips the file name from the assembly location. It returns
                // null when the location is a root, and then no path can be built, so the caller
                // gets null.
                string assemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (assemblyDirectory == null)
                {
                    Framework.Diagnostics.Tracer.Information(Namespace.TraceCategory, "Es wurde kein Directory der ausgeführten Dll gefunden.");
                    trace.Done();
                    return null;
                }

                // Path.Combine returns relativePath unchanged if it is rooted, so an absolute
                // argument bypasses the assembly folder; e.g. folder C:\App with
                // "Zugferd\scenarios.xml" gives C:\App\Zugferd\scenarios.xml.
                string assemblyRelativeFilePath = Path.Combine(assemblyDirectory, relativePath);

                trace.Done();
                return assemblyRelativeFilePath;
            }
        }

        /// <summary>
        /// Gets the full path of the relative path under the X-Invoice component base path
        /// </summary>
        /// <param name="relativePath">The relative path</param>
        /// <returns></returns>
        public static string GetFilePathRelativeToXInvoiceComponent(string relativePath)
        {
            using (TraceScope trace = new(XInvoiceManagerModule.GetFilePathRelativeToXInvoiceComponent, "relativePath: " + relativePath))
            {
                // Goes one level above the assembly folder and then into the fixed subfolder
                // K0005280; e.g. an assembly in C:\App\bin with "x.xsd" resolves to
                // C:\App\K0005280\x.xsd.
                string assemblyRelativeFilePath = Path.Combine(Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)).FullName, @"K0005280", relativePath);

                trace.Done();
                return assemblyRelativeFilePath;
            }
        }

        /// <summary>
        /// Gets the XmlInvoice
        /// </summary>
        /// <param name="xmlScenarioDocument">Xml with scenarios.</param>
        /// <param name="xmlInvoiceDocument">Xml document with invoice data</param>
        /// <returns>Object with Xml document attributes</returns>
        public static InvoiceInfo GetXmlInvoiceInfo(XmlDocument xmlScenarioDocument, XmlDocument xmlInvoiceDocument)
        {
            using (TraceScope trace = new(XInvoiceManagerModule.GetXmlInvoiceInfo, "xmlScenarioDocument, xmlInvoiceDocument"))
            {
                InvoiceInfo invoiceInfo = null;
                try
                {
                    // Selects every match element of every scenario by local name, so whatever
                    // namespace the scenario document uses is ignored; each match holds an XPath
                    // query meant for the invoice.
                    XmlNodeList currentMatchNodes = xmlScenarioDocument.SelectNodes("/*[local-name() = 'scenarios']/*[local-name() = 'scenario']/*[local-name() = 'match']");
                    // Without scenarios nothing can be recognised, so null tells the caller the
                    // document is not a known invoice.
                    if (currentMatchNodes == null || currentMatchNodes.Count == 0)
                    {
                        TraceEvent.Trace(PerfAnalyzerModule.Interaction, "XmlCheck.NoInvoice.NoMatchingScenarioNode");
                        trace.Done();
                        return null;
                    }

                    // Scenarios are tried in document order and the first whose query finds at
                    // least one node wins, so their order in the scenario document decides which
                    // one is chosen when several would match.
                    foreach (XmlElement currentMatchNode in currentMatchNodes)
                    {
                        // The query and the declared prefixes pass through the same rewrite, so
                        // prefix names in the query stay equal to those registered in the
                        // namespace manager built for this scenario, the match node's parent.
                        string xpathQuery = CorrectNamespaces(currentMatchNode.InnerText);
                        XmlNodeList matches = xmlInvoiceDocument.SelectNodes(xpathQuery, GetXmlNamespaceManager(xmlScenarioDocument, currentMatchNode.ParentNode));
                        if (matches != null && matches.Count > 0)
                        {
                            invoiceInfo = CreateInvoiceInfoFromScenario(xmlInvoiceDocument, currentMatchNode.ParentNode);
                            trace.Done();
                            return invoiceInfo;
                        }
                    }
                }
                catch (XPathException ex)
                {
                    invoiceInfo = null;
                    System.Diagnostics.Trace.TraceError(ex.Message);
                }

                trace.Done();
                return invoiceInfo;
            }
        }

        private static XmlNamespaceManager GetXmlNamespaceManager(XmlDocument xmlScenarioDocument, XmlNode scenarioNode)
        {
            using (TraceScope trace = new(XInvoiceManagerModule.GetXmlNamespaceManager, "xmlScenarioDocument, scenarioNode"))
            {
                // The manager shares the scenario document's name table and starts with only the
                // built-in xml and xmlns prefixes, so a scenario with no namespace elements can
                // only match unprefixed queries.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlScenarioDocument.CreateNavigator().NameTable);

                if (scenarioNode == null)
                {
                    trace.Done();
                    return nsmgr;
                }

                XmlNodeList namespaceNodes = scenarioNode.SelectNodes("./*[local-name() = 'namespace']");
                if (namespaceNodes == null)
                {
                    trace.Done();
                    return nsmgr;
                }

                foreach (XmlElement namespaceNode in namespaceNodes)
                {
                    // Each namespace element gives the prefix as an attribute and the URI as its
                    // text; AddNamespace throws on reserved prefixes such as xml or xmlns.
                    nsmgr.AddNamespace(CorrectNamespaces(namespaceNode.GetAttribute("prefix")), namespaceNode.InnerText);
                }

                trace.Done();
                return nsmgr;
            }
        }

        private static string CorrectNamespaces(string stringWithNamespace)
        {
            return stringWithNamespace.Replace("creditnote", "ubl").Replace("invoice", "ubl");
        }

        private static InvoiceInfo CreateInvoiceInfoFromScenario(XmlDocument xmlFile, XmlNode scenarioNode)
        {
            using (TraceScope trace = new(XInvoiceManagerModule.CreateInvoiceInfoFromScenario, "xmlFile, scenarioNode"))
            {
                if (scenarioNode == null)
                {
                    throw new ArgumentNullException(nameof(scenarioNode));
                }

                // The first name under validateWithXmlSchema/resource serves both as the check
                // that the scenario is usable and as the input for the version string.
                string versionFullName = scenarioNode.SelectNodes("./*[local-name() = 'validateWithXmlSchema']/*[local-name() = 'resource']/*[local-name() = 'name']")?.Item(0)?.FirstChild.InnerText;
                if (string.IsNullOrEmpty(versionFullName))
                {
                    TraceEvent.Trace(PerfAnalyzerModule.Interaction, "XmlCheck.InvalidScenarionNode");
                    trace.Done();
                    return null;
                }

                string version = DetermineInvoiceVersion(versionFullName);

                // The type is always XRechnung here, whatever the syntax; XsdPath is read from the
                // sibling location element in the same way as the name, and Xml keeps the whole
                // invoice as text.
                InvoiceInfo invoiceInfo = new()
                {
                    Xml = xmlFile.OuterXml,
                    XmlInvoiceType = XmlInvoiceType.XRechnung,
                    InfoText = "Rechnung im Format XRechnung.",
                    XsdPath = scenarioNode.SelectNodes("./*[local-name() = 'validateWithXmlSchema']/*[local-name() = 'resource']/*[local-name() = 'location']")?.Item(0)?.FirstChild.InnerText,
                    Version = version,
                    XmlAttachments = GetAttachmentNodes(xmlFile, version),
                };

                trace.Done();
                return invoiceInfo;
            }
        }

        private static IList<XmlAttachment> GetAttachmentNodes(XmlDocument xmlFile, string version)
        {
            using (TraceScope trace = new(XInvoiceManagerModule.GetAttachmentsNodes, $"xmlFile, version: {version}"))
            {
                // Only the CII and UBL invoice versions have an extraction strategy;
                // "ubl-creditnote-xr" and any other value give null rather than an empty list, so
                // callers see both outcomes.
                switch (version)
                {
                    case "cii-xr":
                        trace.Done();
                        return GetAttachmentsFromInvoice(xmlFile, new XmlAttachmentStrategies.CiiStrategy());
                    case "ubl-invoice-xr":
                        trace.Done();
                        return GetAttachmentsFromInvoice(xmlFile, new XmlAttachmentStrategies.UblStrategy());
                    default:
                        trace.Done();
                        return null;
                }
            }
        }

        private static IList<XmlAttachment> GetAttachmentsFromInvoice(XmlDocument xmlFile, XmlAttachmentStrategies.IAttachmentExtractionStrategy strategy)
        {
            using (TraceScope trace = new(XInvoiceManagerModule.GetAttachmentsFromInvoice, $"xmlFile, strategy: {strategy.GetType().Name}"))
            {
                IList<XmlAttachment> xmlAttachments = new List<XmlAttachment>();
                // The strategy's XPaths run without a namespace manager, so a prefixed name in
                // them would raise an XPathException.
                XmlNodeList attachmentNodes = xmlFile.SelectNodes(strategy.AttachmentNodesXPath());
                // An empty list, not null, is returned when no attachment nodes are present.
                if (attachmentNodes == null)
                {
                    trace.Done();
                    return xmlAttachments;
                }

                foreach (XmlNode attachmentNode in attachmentNodes)
                {
                    // base64 - embedded document
                    XmlNode documentNote = attachmentNode.SelectSingleNode(strategy.EmbeddedDocumentXPath());
                    // Each attachment node is treated as either embedded or external; an embedded
                    // document takes precedence, and the external path may add nothing.
                    if (documentNote == null)
                    {
                        AddExternalAttachment(xmlAttachments, attachmentNode, strategy);
                    }
                    else
                    {
                        // Missing mimeCode or filename attributes leave those properties null;
                        // FileContent holds the base64 text as written, not decoded.
                        xmlAttachments.Add(new XmlAttachment()
                        {
                            MimeType = documentNote.Attributes?["mimeCode"]?.Value,
                            FileName = documentNote.Attributes?["filename"]?.Value,
                            FileContent = documentNote.InnerText
                        });
                    }
                }

                trace.ExtraTrace($"attachments #{xmlAttachments.Count}");
                trace.Done();
                return xmlAttachments;
            }
        }

        private static void AddExternalAttachment(IList<XmlAttachment> attachments, XmlNode attachmentNode,
            XmlAttachmentStrategies.IAttachmentExtractionStrategy strategy)
        {
            using (TraceScope trace = new(XInvoiceManagerModule.AddExternalAttachment, $"attachments, attachmentNode: {attachmentNode.LocalName}, strategy: {strategy.GetType().Name}"))
            {
                // external document
                XmlNode externalDocumentNode = attachmentNode.SelectSingleNode(strategy.UriXPath());
                XmlNode descriptionNode = attachmentNode.SelectSingleNode(strategy.DescriptionXPath());
                XmlNode idNode = attachmentNode.SelectSingleNode(strategy.IdXPath());

                // An external attachment needs both a URI and an ID, while the description is
                // optional; a node lacking either is skipped without trace output.
                if (externalDocumentNode == null || idNode == null)
                {
                    trace.Done();
                    return;
                }

                // MimeType "external" marks the entry as a link: FileName carries the ID and
                // FileContent the URI instead of data.
                attachments.Add(new XmlAttachment()
                {
                    MimeType = "external",
                    FileName = idNode.InnerText,
                    Description = descriptionNode?.InnerText,
                    FileContent = externalDocumentNode.InnerText
                });

                trace.Done();
            }
        }

        private static string DetermineInvoiceVersion(string versionFullName)
        {
            using (TraceScope trace = new(XInvoiceManagerModule.DetermineInvoiceVersion, "versionFullName: " + versionFullName))
            {
                // Case-insensitive substring checks in this order: a name containing "invoice" is
                // a UBL invoice, then "creditnote" a UBL credit note, and anything else, e.g. a
                // CII schema name, falls through to "cii-xr". A name containing both words yields
                // the invoice value.
                if (versionFullName.ToLowerInvariant().Contains("invoice"))
                {
                    trace.Done();
                    return "ubl-invoice-xr";
                }
                if (versionFullName.ToLowerInvariant().Contains("creditnote"))
                {
                    trace.Done();
                    return "ubl-creditnote-xr";
                }

                trace.Done();
                return "cii-xr";
            }
        }
    }
}
