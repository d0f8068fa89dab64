// Stand-in for the OCR product's interface OcrConfidence (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public enum OcrConfidence
  {
    Unknown,
    Suspiciuos,
    ContainsUnknownSpecialCharacters
  }
}
