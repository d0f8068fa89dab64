/*
 * Opens text files for rendering: a byte-order mark decides the encoding, files without one are
 * read as Windows code page 1252.
 */
using System.IO;
using System.Text;

namespace Torderel.DocumentViewer.Utils
{
    public static class EncodingHelper
    {
        public static Encoding DefaultEncoding => Encoding.GetEncoding(1252);

        public static StreamReader GetTextReader(string fileName)
        {
            return new StreamReader(fileName, DefaultEncoding, true);
        }
    }
}
