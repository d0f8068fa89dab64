// Stand-in for Aspose.Words.Saving.PageSet: the pages to save.
using System.Collections.Generic;

namespace Aspose.Words.Saving
{
    public class PageSet
    {
        public PageSet(int page)
        {
            Ranges = new[] { new PageRange(page, page) };
        }

        public PageSet(params PageRange[] ranges)
        {
            Ranges = ranges;
        }

        public IReadOnlyList<PageRange> Ranges { get; }
    }
}
