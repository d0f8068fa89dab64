// Stand-in for the OCR product's interface IOcrInvoice (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrInvoice
  {
    IOcrItem<decimal> Amount { get; }

    IOcrItem<System.DateTime> Date { get; }

    IOcrItem<string> Number { get; }

    IOcrInvoiceSender Sender { get; }

    IOcrAccountingInfo AccountingInfo { get; }
  }
}
