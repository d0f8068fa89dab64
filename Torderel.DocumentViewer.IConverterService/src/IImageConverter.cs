/*
 * The converter service's WCF contract: render a page, count pages, extract attachments and turn
 * an XML invoice into HTML. The viewer client calls it; ImageConverter serves it in the converter
 * host process.
 */
using System.ServiceModel;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.IConverterService
{
    [ServiceContract]
    public interface IImageConverter
    {
        [OperationContract]
        [FaultContract(typeof(string))]
        ConvertedPage ConvertToImage(ConvertParameter convertParameter);

        [OperationContract]
        int GetPageCount(PageParameter pageParameter);

        [OperationContract]
        ExtractAttachmentsResult ExtractAttachments(string filename, FileType fileType);

        [OperationContract]
        bool ConvertXmlInvoiceToHtml(string filePath, string outputFilePath);

        [OperationContract]
        bool XInvoiceToHtmlSupported();
    }
}
