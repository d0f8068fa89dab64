// Stand-in for the OCR product's interface IOcrAnalyzerFactory (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrAnalyzerFactory
  {
    IOcrInvoiceSenderInfo CreateOcrInvoiceSenderInfo(string xml);
  }
}
