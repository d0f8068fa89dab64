// Stand-in for the OCR product's interface IOcrDocument (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
using System.Collections.Generic;

namespace PeldeRel.Ocr
{
  public interface IOcrDocument
  {
    IList<IOcrArea> Pages { get; }

    IList<IOcrStatistics> Statistics { get; }

    IOcrDocument ExtractPage(int pageIndex);

    void AddDocument(IOcrDocument document);

    string ToXml();
  }
}
