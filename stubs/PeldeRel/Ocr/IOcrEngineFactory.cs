// Stand-in for the OCR product's interface IOcrEngineFactory (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrEngineFactory
  {
    IOcrDocument GetOcrDocumentFromXml(string xml);
  }
}
