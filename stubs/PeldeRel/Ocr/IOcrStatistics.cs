// Stand-in for the OCR product's interface IOcrStatistics (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
namespace PeldeRel.Ocr
{
  public interface IOcrStatistics
  {
    int Orientation { get; }
  }
}
