/*
 * Lays text out on pages for rendering: each line of the text is cut into rows of at most
 * charactersPerLine characters, and the rows are grouped into pages of linesPerPage rows.
 */
using System.Collections.Generic;
using System.IO;

namespace Torderel.DocumentViewer.Utils
{
    public static class StringParser
    {
        public static IEnumerable<IEnumerable<string>> GetPages(TextReader textReader, int linesPerPage, int charactersPerLine)
        {
            var page = new List<string>();
            string line;
            while ((line = textReader.ReadLine()) != null)
            {
                var start = 0;
                do
                {
                    var length = System.Math.Min(charactersPerLine, line.Length - start);
                    page.Add(line.Substring(start, length));
                    start += length;
                    if (page.Count == linesPerPage)
                    {
                        yield return page;
                        page = new List<string>();
                    }
                }
                while (start < line.Length);
            }
            if (page.Count > 0)
            {
                yield return page;
            }
        }
    }
}
