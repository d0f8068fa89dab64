/*
 * Checks ClassesRootRegistry.GetMimeTypeFromRegistry against the machine's live registry, so
 * results depend on which extensions are registered there. One test runs a table of extension and
 * expected type pairs through a single loop, and another checks that the returned type keeps the
 * registry's letter case.
 */
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Utils;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test.Contracts.FileTypeHelperTest
{
    [TestClass]
    public class MimeTypeFromRegistryTest
    {
        /// <summary>
        /// The non-ASCII extension is expected to fall back to application/unknown, like any
        /// unregistered one.
        /// </summary>
        private static readonly string UnicodeExtension = string.Format(".{0}", "αβγδ");

        /// <summary>
        /// Each pair is the extension, then the expected type. The null and empty entries require
        /// the fallback value to be returned, because an exception would fail the test.
        /// </summary>
        private static readonly TupleList<string, string> TestCases = new TupleList<string, string>
                                                                          {
                                                                              { ".txt", "text/plain" },
                                                                              { ".mp3", "audio/mpeg" },
                                                                              {
                                                                                  ".xlsm",
                                                                                  "application/vnd.ms-excel.sheet.macroEnabled.12"
                                                                              },
                                                                              { null, "application/unknown" },
                                                                              { string.Empty, "application/unknown" },
                                                                              { UnicodeExtension, "application/unknown" },
                                                                              { ".gibtsnicht", "application/unknown" }
                                                                          };

        [TestMethod]
        public void TestTestCases()
        {
            foreach (var x in TestCases)
            {
                // The pair's text is the failure message, which names the failing case because the
                // loop stops at the first failed assertion.
                Assert.AreEqual(x.Item2, ClassesRootRegistry.GetMimeTypeFromRegistry(x.Item1), x.ToString());
            }
        }

        [TestMethod]
        public void TestXlsmAllLowerCase()
        {
            // This passes only if the result is not all lowercase, for example if it keeps the
            // capital E in macroEnabled.
            Assert.AreNotEqual("application/vnd.ms-excel.sheet.macroenabled.12", ClassesRootRegistry.GetMimeTypeFromRegistry(".xlsm"));
        }



        [TestMethod]
        public void TestApplicationUnkownEqualsApplicationUnkown()
        {
            
            Assert.AreEqual("application/unknown", "application/unknown");
        }
    }
}
