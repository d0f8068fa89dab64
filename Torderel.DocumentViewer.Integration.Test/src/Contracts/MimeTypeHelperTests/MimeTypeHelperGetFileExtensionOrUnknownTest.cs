/*
 * Checks MimeTypeHelper.GetFileExtensionOrUnknown with the same kinds of input used for
 * GetFileExtension. Wherever that method gives null, this one is expected to give ".unknown", so
 * every miss listed here still yields an extension string.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Integration.Test.Contracts.MimeTypeHelperTests
{
    [TestClass]
    public class MimeTypeHelperGetFileExtensionOrUnknownTest
    {
        private static readonly string UnicodeMimeType = $"nix/{new string(new[]{'α', 'β', 'γ', 'δ'})}";

        /// <summary>
        /// Unlike the other tables, each pair lists the expected extension first and the media type
        /// second. ".unknown" appears several times, which works because the list is read in order
        /// and is not keyed.
        /// </summary>
        private static readonly TupleList<string, string> TestCases =
            new TupleList<string, string>
            {
                {".unknown", string.Empty },
                {".txt", "text/plain"},
                {".csv", "application/csv"},
                {".xml", "text/xml"},
                {".pptx", "application/x-mspowerpoint.12"},
                {".unknown", null },
                {".unknown", "//" },
                {".csv", "text/comma-separated-values" },
                {".unknown",  "text/not-there" },
                {".unknown",  "text" },
                {".unknown",  "text/" },
                {".unknown",  "text\\" },
                {".xlsm",  "application/vnd.ms-excel.sheet.macroEnabled.12" },
                {".xlsm", "application/vnd.ms-excel.sheet.macroenabled.12" },
                {".unknown", "application/unknown" },
                {".osdx", "application/opensearchdescription+xml" },
                {".mp3", "audio/mpeg" },
                {".unknown", UnicodeMimeType },
            };

        [TestMethod]
        public void TestTestCases()
        {
            foreach (Tuple<string, string> executionContext in TestCases)
            {
                // Prints the media type, which is Item2 here, before the assertion.
                Console.WriteLine(executionContext.Item2);
                Assert.AreEqual(executionContext.Item1, Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtensionOrUnknown(executionContext.Item2),
                    executionContext.ToString());
            }
        }
    }
}
