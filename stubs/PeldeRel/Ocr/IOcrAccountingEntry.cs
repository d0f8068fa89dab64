// Stand-in for the OCR product's interface IOcrAccountingEntry (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrAccountingEntry
  {
    string AccountingKey { get; }

    string Cost1 { get; }

    string Cost2 { get; }

    string ImpersonalAccount { get; }

    string VoucherField1 { get; }

    string VoucherField2 { get; }
  }
}
