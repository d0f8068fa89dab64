// Stand-in for the OCR product's interface IOcrAccountingInfo (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
using System.Collections.Generic;

namespace PeldeRel.Ocr
{
  public interface IOcrAccountingInfo
  {
    string PersonalAccount { get; }

    IEnumerable<IOcrAccountingEntry> AccountingEntries { get; }
  }
}
