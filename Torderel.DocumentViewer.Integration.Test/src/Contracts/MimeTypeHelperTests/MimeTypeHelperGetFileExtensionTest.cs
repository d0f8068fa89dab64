/*
 * Checks MimeTypeHelper.GetFileExtension, which maps a media type to an extension with its leading
 * dot, using one case per test method. Several types can share one extension: both
 * "application/csv" and "text/comma-separated-values" give ".csv". Anything unmatched gives null
 * rather than an error, including empty input, null, malformed strings, partial types and
 * "application/unknown", the value the lookups return on a miss.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test.Contracts.MimeTypeHelperTests
{
    [TestClass]
    public class MimeTypeHelperGetFileExtensionTest
    {
        [TestMethod]
        public void TestEmpty()
        {
            // Empty input gives null, the same as a type that is not found, so a caller cannot
            // tell the two apart by the result.
            Assert.AreEqual(null, Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension(string.Empty));
        }

        [TestMethod]
        public void TestTextPlain()
        {
            Assert.AreEqual(".txt", Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("text/plain"));
        }

        [TestMethod]
        public void TestApplicationCsv()
        {
            Assert.AreEqual(".csv", Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("application/csv"));
        }

        [TestMethod]
        public void TestTextXml()
        {
            Assert.AreEqual(".xml", Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("text/xml"));
        }

        [TestMethod]
        public void TestApplicationXMspowerpoint12()
        {
            Assert.AreEqual(".pptx", Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("application/x-mspowerpoint.12"));
        }

        [TestMethod]
        public void TestNull()
        {
            Assert.AreEqual(null, Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension(null));
        }

        [TestMethod]
        public void TestInvalidMimeType()
        {
            // "//" has a slash but no type or subtype, and it must come back null without
            // throwing.
            Assert.AreEqual(null, Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("//"));
        }

        [TestMethod]
        public void TestTextCommaSeperatedValues()
        {
            Assert.AreEqual(".csv", Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("text/comma-separated-values"));
        }

        [TestMethod]
        public void TestTextNonExistent()
        {
            Assert.AreEqual(null, Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("text/not-there"));
        }

        [TestMethod]
        public void TestTextNonExistent2()
        {
            Assert.AreEqual(null, Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("text"));
        }

        [TestMethod]
        public void TestTextNonExistent3()
        {
            Assert.AreEqual(null, Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("text/"));
        }

        [TestMethod]
        public void TestTextNonExistent4()
        {
            Assert.AreEqual(null, Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("text\\"));
        }

        [TestMethod]
        public void TestXlsm()
        {
            Assert.AreEqual(".xlsm", Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("application/vnd.ms-excel.sheet.macroEnabled.12"));
        }

        [TestMethod]
        public void TestXlsmAllLowerCase()
        {
            // The lowercase spelling gives the same ".xlsm" as the mixed-case one above, so the
            // media type is compared without regard to case.
            Assert.AreEqual(".xlsm", Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("application/vnd.ms-excel.sheet.macroenabled.12"));
        }

        [TestMethod]
        public void TestUnkown()
        {
            Assert.AreEqual(null, Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("application/unknown"));
        }
        [TestMethod]
        public void TestOnlyInRegistry()
        {
            // ".osdx" comes back for this type, and GetMimeType returns this same type for
            // ".osdx", so this mapping works in both directions.
            Assert.AreEqual(".osdx", Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension("application/opensearchdescription+xml"));
        }

        [TestMethod]
        public void TestUnicodeCharacters()
        {
            char[] unicodeCharacters = { 'α', 'β', 'γ', 'δ' };
            // Builds "nix/" followed by four Greek letters. A type that is well formed but uses
            // non-ASCII characters must give null.
            string mimeType = string.Format("nix/{0}", new string(unicodeCharacters));
            Assert.AreEqual(null, Torderel.DocumentViewer.Contracts.MimeTypeHelper.GetFileExtension(mimeType));
        }
    }
}
