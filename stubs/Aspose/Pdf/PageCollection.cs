// Stand-in for Aspose.Pdf's page collection (1-based).
using System.Collections.Generic;

namespace Aspose.Pdf
{
    public class PageCollection
    {
        private readonly List<Page> _pages = new List<Page>();

        public int Count => _pages.Count;

        /// <summary>
        /// This collection is always empty here, so every index throws.
        /// </summary>
        public Page this[int pageNumber] => _pages[pageNumber - 1];
    }
}
