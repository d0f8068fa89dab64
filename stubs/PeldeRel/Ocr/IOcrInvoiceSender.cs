// Stand-in for the OCR product's interface IOcrInvoiceSender (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrInvoiceSender
  {
    IOcrItem<string> TaxId { get; }

    IOcrItem<string> TaxNumber { get; }

    IOcrInvoiceSenderInfo Info { get; }
  }
}
