/*
 * Analysis result that adds an OCR document XML string to the inherited fields.
 */
namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    public sealed class OcrResult : AnalyseResult
    {
        public string OcrDocumentXml { get; set; }
    }
}
