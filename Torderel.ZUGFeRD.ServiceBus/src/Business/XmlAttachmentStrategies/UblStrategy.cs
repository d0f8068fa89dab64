/*
 * Supplies the XPath expressions for finding attachments in UBL documents. They match by
 * local-name(), and all expressions except the first are relative to one attachment node. Unlike
 * CII, the embedded data and the URI sit under an Attachment child.
 */
namespace Torderel.ZUGFeRD.ServiceBus.Business.XmlAttachmentStrategies
{
    internal class UblStrategy : IAttachmentExtractionStrategy
    {
        public string AttachmentNodesXPath()
        {
            return ".//*[local-name() = 'AdditionalDocumentReference']";
        }

        public string EmbeddedDocumentXPath()
        {
            // The binary content sits two levels down, in Attachment/EmbeddedDocumentBinaryObject.
            return "./*[local-name() = 'Attachment']/*[local-name() = 'EmbeddedDocumentBinaryObject']";
        }

        public string IdXPath()
        {
            return "./*[local-name() = 'ID']";
        }

        public string DescriptionXPath()
        {
            return "./*[local-name() = 'DocumentDescription']";
        }

        public string UriXPath()
        {
            // An external link is read from Attachment/ExternalReference/URI.
            return "./*[local-name() = 'Attachment']/*[local-name() = 'ExternalReference']/*[local-name() = 'URI']";
        }
    }
}
