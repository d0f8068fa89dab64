// Stand-in for the OCR product's interface IOcrItem (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrItem<T>
  {
    IOcrWord Word { get; }

    T WordValue { get; }

    OcrConfidence Confidence { get; }
  }
}
