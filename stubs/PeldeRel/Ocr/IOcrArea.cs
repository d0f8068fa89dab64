// Stand-in for the OCR product's interface IOcrArea (PeldeRel.Ocr plug-ins, not in the repo): the members the Fred client calls.
using System.Collections.Generic;

namespace PeldeRel.Ocr
{
  public interface IOcrArea
  {
    string Text { get; }

    IOcrDpi Dpi { get; }

    IOcrPosition Position { get; }

    IOcrPosition OriginalPosition { get; }

    IEnumerable<IOcrWord> WordsLineByLine { get; }
  }
}
