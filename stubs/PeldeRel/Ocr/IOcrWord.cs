// Stand-in for the OCR product's interface IOcrWord (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrWord
  {
    string Text { get; }

    int PageIndex { get; }

    IOcrPosition Position { get; }

    IOcrPosition OriginalPosition { get; }

    OcrEndOfWordInfo EndInfo { get; }
  }
}
