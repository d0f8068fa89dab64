// Stand-in for the OCR product's interface IOcrPosition (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrPosition
  {
    int Left { get; }

    int Top { get; }

    int Right { get; }

    int Bottom { get; }

    int Width { get; }

    int Height { get; }
  }
}
