// Stand-in for the OCR product's interface IOcrInvoiceData (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrInvoiceData
  {
    void WriteOcrDocument(string documentId, IOcrDocument document);

    void WriteOcrSenderInfo(string documentId, IOcrInvoiceSenderInfo senderInfo);
  }
}
