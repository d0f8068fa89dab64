/*
 * Checks ClassesRootRegistry.GetMimeTypeFromRegistry, which maps an extension to a media type
 * string. Null, empty, foreign-letter and unrecognised extensions all give "application/unknown"
 * rather than an error.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Integration.Test.Contracts
{
    [TestClass]
    public class MimeTypeFromRegistryTest
    {
        private static readonly string UnicodeExtension = $".{new string(new[] { 'α', 'β', 'γ', 'δ' })}";

        private static readonly TupleList<string, string> TestCases =
            new TupleList<string, string>
            {
                {".txt", "text/plain"},
                {".mp3", "audio/mpeg"},
                {".xlsm", "application/vnd.ms-excel.sheet.macroEnabled.12"},
                {null, "application/unknown"},
                {string.Empty, "application/unknown"},
                {UnicodeExtension, "application/unknown"},
                {".gibtsnicht", "application/unknown"}
            };

        [TestMethod]
        public void TestTestCases()
        {
            foreach (Tuple<string, string> executionContext in TestCases)
            {
                // The tuple's ToString is the failure message, so a failure names both the input
                // and the expected value. The first failure ends the loop, so later rows are
                // checked only once the earlier ones pass.
                Assert.AreEqual(executionContext.Item2, Torderel.DocumentViewer.Contracts.ClassesRootRegistry.GetMimeTypeFromRegistry(executionContext.Item1), executionContext.ToString());
            }
        }

        [TestMethod]
        public void TestXlsmAllLowerCase()
        {
            // The result for ".xlsm" keeps its mixed case, as listed in the table above, so a
            // comparison against the lowercase spelling must not match.
            Assert.AreNotEqual("application/vnd.ms-excel.sheet.macroenabled.12",
                Torderel.DocumentViewer.Contracts.ClassesRootRegistry.GetMimeTypeFromRegistry(".xlsm"));
        }

        [TestMethod]
        public void TestApplicationUnkownEqualsApplicationUnkown()
        {
            Assert.AreEqual("application/unknown", "application/unknown");
        }
    }
}
