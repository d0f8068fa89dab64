/*
 * Removes the C0 control characters that XML 1.0 forbids, so the string can be written as element
 * text or as an attribute value; tab, line feed and carriage return are kept.
 */
using System.Text;

namespace PeldeRel.Migration.ExportDocuments
{
    internal static class LocalStringExtensions
    {
        /// <summary>
        /// Each Replace pass deletes every occurrence of one character. For example, the sequence
        /// A, U+0001, B, tab, C comes back as A, B, tab, C.
        /// </summary>
        public static string StripIllegalXmlChars(this string str)
        {
            StringBuilder sb = new StringBuilder(str);
            sb.Replace("\x0000", "");
            sb.Replace("\x0001", "");
            sb.Replace("\x0002", "");
            sb.Replace("\x0003", "");
            sb.Replace("\x0004", "");
            sb.Replace("\x0005", "");
            sb.Replace("\x0006", "");
            sb.Replace("\x0007", "");
            sb.Replace("\x0008", "");
            sb.Replace("\x000B", "");
            sb.Replace("\x000C", "");
            sb.Replace("\x000E", "");
            sb.Replace("\x000F", "");
            sb.Replace("\x0010", "");
            sb.Replace("\x0011", "");
            sb.Replace("\x0012", "");
            sb.Replace("\x0013", "");
            sb.Replace("\x0014", "");
            sb.Replace("\x0015", "");
            sb.Replace("\x0016", "");
            sb.Replace("\x0017", "");
            sb.Replace("\x0018", "");
            sb.Replace("\x0019", "");
            sb.Replace("\x001A", "");
            sb.Replace("\x001B", "");
            sb.Replace("\x001C", "");
            sb.Replace("\x001D", "");
            sb.Replace("\x001E", "");
            sb.Replace("\x001F", "");
            return sb.ToString();
        }
    }
}
