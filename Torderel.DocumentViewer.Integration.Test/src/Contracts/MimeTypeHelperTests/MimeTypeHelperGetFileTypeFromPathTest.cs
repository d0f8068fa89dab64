/*
 * Checks the two-step path from a file name to a category. MimeTypeHelper.GetMimeType gives a
 * media type, and MimeToFileType then maps that type to a FileType. The chained result can differ
 * from FileTypeHelper.GetFileType on the same input, because several extensions pass through a
 * shared media type.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Integration.Test.Contracts.MimeTypeHelperTests
{
    [TestClass]
    public class MimeTypeHelperGetFileTypeFromPathTest
    {
        private static readonly string UnicodeExtension = $".{new string(new[] { 'α', 'β', 'γ', 'δ' })}";
        
        /// <summary>
        /// For ".csv", GetMimeType gives "application/vnd.ms-excel", which MimeToFileType maps to
        /// Xls rather than Csv. For ".dnote", GetMimeType gives "text/html", hence Html.
        /// </summary>
        private static readonly TupleList<string, FileType> TestCases =
            new TupleList<string, FileType>
            {
                {".txt", FileType.Txt},
                {"..txt", FileType.Txt},
                {"test.txt", FileType.Txt},
                {"test.tXt", FileType.Txt},
                {"c:\\test.txt", FileType.Txt},
                {"c:\\test.xml\\test.xml.txt", FileType.Txt},
                {"te?st.txt", FileType.Txt},
                {"txt", FileType.Unknown},
                {".dnote", FileType.Html},
                {".xlsm", FileType.Xls},
                {".csv", FileType.Xls},
                {".odsx", FileType.Unknown},
                {".t1xt", FileType.Unknown},
                {".", FileType.Unknown},
                {"..", FileType.Unknown},
                {UnicodeExtension, FileType.Unknown},
                {string.Empty, FileType.Unknown},
                {null, FileType.Unknown}
            };

        [TestMethod]
        public void TestTestCases()
        {
            foreach (Tuple<string, FileType> testCase in TestCases)
            {
                Console.WriteLine(testCase.Item1);
                // Only the final category is asserted. The intermediate media type is never
                // checked on its own.
                string mimeType = MimeTypeHelper.GetMimeType(testCase.Item1);
                Assert.AreEqual(testCase.Item2, MimeTypeHelper.MimeToFileType(mimeType));
            }
        }

        [TestMethod]
        [ExpectedException(typeof(ArgumentException))]
        public void TestWrongPathChar()
        {
            // The tab from the "\t" escape makes GetMimeType throw, so the assertion on the next
            // line never runs.
            string result = MimeTypeHelper.GetMimeType("c:\test.txt");
            Assert.AreEqual(FileType.Txt, MimeTypeHelper.MimeToFileType(result));
        }
    }
}
