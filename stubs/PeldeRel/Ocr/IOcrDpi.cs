// Stand-in for the OCR product's interface IOcrDpi (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrDpi
  {
    int DpiX { get; }

    int DpiY { get; }

    int DpiXOriginal { get; }

    int DpiYOriginal { get; }
  }
}
