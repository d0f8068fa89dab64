// Stand-in for the OCR product's interface IOcrInvoiceAnalyzer (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrInvoiceAnalyzer
  {
    IOcrInvoice Run(IOcrDocument document, string documentId, string companyNumber, InvoiceTypes invoiceType);
  }
}
