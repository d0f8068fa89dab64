/*
 * Checks MimeTypeHelper.GetMimeType. It takes a file name or path, uses the extension after the
 * last dot, and returns a media type, with "application/unknown" whenever nothing matches.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Integration.Test.Contracts.MimeTypeHelperTests
{
    [TestClass]
    public class MimeTypeHelperGetMimeTypeTest
    {
        private static readonly string UnicodeExtension = $".{new string(new[] { 'α', 'β', 'γ', 'δ' })}";

        /// <summary>
        /// Extensions match without regard to case, as ".tXt" shows, but the dot is required:
        /// "osdx" is unknown while ".osdx" resolves. "test.txt1" shows the whole extension must
        /// match, not just a prefix.
        /// </summary>
        private static readonly TupleList<string, string> TestCases =
            new TupleList<string, string>
            {
                {".txt", "text/plain"},
                {".tXt", "text/plain"},
                {"test.txt", "text/plain"},
                {"test.txt1", "application/unknown"},
                {"c:\\test.txt", "text/plain"},
                {".csv", "application/vnd.ms-excel"},
                {".xml", "text/xml"},
                {"..xml", "text/xml"},
                {".dnote", "text/html"},
                {".", "application/unknown"},
                {"..", "application/unknown"},
                {".d", "application/unknown"},
                {".unknown", "application/unknown"},
                {".xlsm", "application/vnd.ms-excel.sheet.macroEnabled.12"},
                {string.Empty, "application/unknown"},
                {null, "application/unknown"},
                {".osdx", "application/opensearchdescription+xml"},
                {"osdx", "application/unknown"},
                {".mp3", "audio/mpeg"},
                {UnicodeExtension, "application/unknown"}
            };

        [TestMethod]
        public void TestTestCases()
        {
            foreach (Tuple<string, string> testCase in TestCases)
            {
                Console.WriteLine(testCase.Item1);
                // The tuple text is the failure message, so it names the input that failed.
                Assert.AreEqual(testCase.Item2, MimeTypeHelper.GetMimeType(testCase.Item1), testCase.ToString());
            }
        }

        [TestMethod]
        public void TestXlsmAllLowerCase()
        {
            // The returned type keeps its mixed case, so it must not equal the all-lowercase
            // spelling.
            Assert.AreNotEqual("application/vnd.ms-excel.sheet.macroenabled.12",
                MimeTypeHelper.GetMimeType(".xlsm"));
        }

        [TestMethod]
        [ExpectedException(typeof(ArgumentException))]
        public void TestInvalidPath()
        {
            // The tab from "\t" makes the call throw ArgumentException. Invalid paths therefore do
            // not fall back to "application/unknown".
            Assert.AreEqual("application/unknown",
                MimeTypeHelper.GetMimeType("c:\test.txt"));
        }
    }
}
