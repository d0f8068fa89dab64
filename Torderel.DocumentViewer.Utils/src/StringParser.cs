/*
 * Lays text out on pages for rendering. Every line break (\n, \r\n, \r) ends a line; longer lines
 * wrap at spaces: a word goes to the next line when it would pass charactersPerLine, the spaces
 * after a word stay at the end of its line, and a word longer than a line is cut. Spaces and empty
 * lines are kept. The lines are grouped into pages of linesPerPage; empty text gives one empty page.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Torderel.DocumentViewer.Utils
{
    public static class StringParser
    {
        private static readonly Regex Tokens = new Regex(@"[^ ]*[ ]*", RegexOptions.Compiled);

        public static IEnumerable<IEnumerable<string>> GetPages(TextReader textReader, int linesPerPage, int charactersPerLine)
        {
            var page = new List<string>();
            var pageCount = 0;
            string sourceLine;
            while ((sourceLine = textReader.ReadLine()) != null)
            {
                foreach (var line in WrapLine(sourceLine, charactersPerLine))
                {
                    page.Add(line);
                    if (page.Count == linesPerPage)
                    {
                        pageCount++;
                        yield return page;
                        page = new List<string>();
                    }
                }
            }
            if (page.Count > 0 || pageCount == 0)
            {
                yield return page;
            }
        }

        private static IEnumerable<string> WrapLine(string sourceLine, int charactersPerLine)
        {
            if (sourceLine.Length == 0)
            {
                yield return string.Empty;
                yield break;
            }
            var current = string.Empty;
            foreach (Match match in Tokens.Matches(sourceLine))
            {
                var token = match.Value;
                if (token.Length == 0)
                {
                    continue;
                }
                var word = token.TrimEnd(' ');
                if (word.Length > charactersPerLine)
                {
                    if (current.Length > 0)
                    {
                        yield return current;
                    }
                    var start = 0;
                    for (; word.Length - start > charactersPerLine; start += charactersPerLine)
                    {
                        yield return word.Substring(start, charactersPerLine);
                    }
                    current = token.Substring(start);
                }
                else if (current.Length > 0 && current.Length + word.Length > charactersPerLine)
                {
                    yield return current;
                    current = token;
                }
                else
                {
                    current += token;
                }
                while (current.Length > charactersPerLine)
                {
                    yield return current.Substring(0, charactersPerLine);
                    current = current.Substring(charactersPerLine);
                }
            }
            if (current.Length > 0)
            {
                yield return current;
            }
        }
    }
}
