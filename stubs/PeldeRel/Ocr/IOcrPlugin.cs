// Stand-in for the OCR product's interface IOcrPlugin (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrPlugin
  {
    bool IsActivated();

    string GetTorderelInfo(IOcrInvoice invoice, int index);
  }
}
