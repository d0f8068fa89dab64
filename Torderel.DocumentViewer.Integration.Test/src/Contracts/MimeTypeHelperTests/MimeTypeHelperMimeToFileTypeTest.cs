/*
 * Checks MimeTypeHelper.MimeToFileType, which maps a media type to a FileType category, using one
 * case per test method. Only some types have a category, and a type for which an extension is
 * known need not have one. Every other input, including null, empty and malformed strings, falls
 * to FileType.Unknown without throwing.
 */
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test.Contracts.MimeTypeHelperTests
{
    [TestClass]
    public class MimeTypeHelperMimeToFileTypeTest
    {
        [TestMethod]
        public void TestEmpty()
        {
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType(string.Empty));
        }

        [TestMethod]
        public void TestTextPlain()
        {
            Assert.AreEqual(FileType.Txt, MimeTypeHelper.MimeToFileType("text/plain"));
        }

        [TestMethod]
        public void TestApplicationCsv()
        {
            // This type and "text/comma-separated-values" below both land on Csv.
            // "application/vnd.ms-excel", which GetMimeType returns for ".csv", gives Xls instead,
            // so the category depends on which media type the caller holds.
            Assert.AreEqual(FileType.Csv, MimeTypeHelper.MimeToFileType("application/csv"));
        }

        [TestMethod]
        public void TestTextXml()
        {
            Assert.AreEqual(FileType.Xml, MimeTypeHelper.MimeToFileType("text/xml"));
        }

        [TestMethod]
        public void TestApplicationXMspowerpoint12()
        {
            // GetFileExtension gives ".pptx" for this type, yet it has no category here and gives
            // Unknown.
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType("application/x-mspowerpoint.12"));
        }

        [TestMethod]
        public void TestNull()
        {
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType(null));
        }

        [TestMethod]
        public void TestInvalidMimeType()
        {
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType("//"));
        }

        [TestMethod]
        public void TestTextCommaSeperatedValues()
        {
            Assert.AreEqual(FileType.Csv, MimeTypeHelper.MimeToFileType("text/comma-separated-values"));
        }

        [TestMethod]
        public void TestTextNonExistent()
        {
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType("text/not-there"));
        }

        [TestMethod]
        public void TestTextNonExistent2()
        {
            // A bare "text" with no subtype is not treated as plain text. It gives Unknown, like
            // the other partial forms around it.
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType("text"));
        }

        [TestMethod]
        public void TestTextNonExistent3()
        {
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType("text/"));
        }

        [TestMethod]
        public void TestTextNonExistent4()
        {
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType("text\\"));
        }

        [TestMethod]
        public void TestXlsm()
        {
            Assert.AreEqual(FileType.Xls, MimeTypeHelper.MimeToFileType("application/vnd.ms-excel.sheet.macroEnabled.12"));
        }

        [TestMethod]
        public void TestXlsmAllLowerCase()
        {
            // The lowercase and mixed-case spellings both give Excel, so the type is compared
            // without regard to case.
            Assert.AreEqual(FileType.Xls, MimeTypeHelper.MimeToFileType("application/vnd.ms-excel.sheet.macroenabled.12"));
        }

        [TestMethod]
        public void TestUnkown()
        {
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType("application/unknown"));
        }

        [TestMethod]
        public void TestOnlyInRegistry()
        {
            // This type resolves to ".osdx" through GetFileExtension but still has no category.
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType("application/opensearchdescription+xml"));
        }

        [TestMethod]
        public void TestUnicodeCharacters()
        {
            char[] unicodeCharacters = { 'α', 'β', 'γ', 'δ' };
            string mimeType = string.Format("nix/{0}", new string(unicodeCharacters));
            Assert.AreEqual(FileType.Unknown, MimeTypeHelper.MimeToFileType(mimeType));
        }
    }
}
