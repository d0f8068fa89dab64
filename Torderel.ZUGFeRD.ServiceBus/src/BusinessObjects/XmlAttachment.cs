/*
 * Plain data holder for an attached file: MIME type, text content, file name and description.
 */
namespace Torderel.ZUGFeRD.ServiceBus.BusinessObjects
{
    public class XmlAttachment
    {
        public string MimeType { get; set; }

        public string FileContent { get; set; }

        public string FileName { get; set; }

        public string Description { get; set; }
    }
}
