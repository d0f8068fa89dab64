/*
 * Supplies the XPath expressions for finding attachments in CII invoices. They use local-name() so
 * that any namespace prefix matches. Every expression except the first is evaluated relative to
 * one attachment node.
 */
namespace Torderel.ZUGFeRD.ServiceBus.Business.XmlAttachmentStrategies
{
    internal class CiiStrategy : IAttachmentExtractionStrategy
    {
        public string AttachmentNodesXPath()
        {
            // Searches all descendants of the context node, so attachments are found at any depth.
            return ".//*[local-name() = 'AdditionalReferencedDocument']";
        }

        public string EmbeddedDocumentXPath()
        {
            return "./*[local-name() = 'AttachmentBinaryObject']";
        }

        public string IdXPath()
        {
            return "./*[local-name() = 'IssuerAssignedID']";
        }

        public string DescriptionXPath()
        {
            return "./*[local-name() = 'Name']";
        }

        public string UriXPath()
        {
            return "./*[local-name() = 'URIID']";
        }
    }
}
