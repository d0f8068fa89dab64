/*
 * The XPath expressions that find the attachments of one invoice syntax (CII or UBL).
 */
namespace Torderel.ZUGFeRD.ServiceBus.Business.XmlAttachmentStrategies
{
    internal interface IAttachmentExtractionStrategy
    {
        string AttachmentNodesXPath();

        string EmbeddedDocumentXPath();

        string IdXPath();

        string DescriptionXPath();

        string UriXPath();
    }
}
