/*
 * Checks the static list of office formats that the office document part reports as supported. One
 * test fixes the exact size of the list, and the other requires each format in TestCases to be in
 * it. Adding or removing a format therefore means updating the expected count, and possibly
 * TestCases.
 */
namespace Torderel.DocumentViewer.Model.Test
{
    using System.Collections.Generic;
    using System.Linq;

    using Torderel.DocumentViewer.Contracts.Enums;
    using Torderel.DocumentViewer.Model;
    using Torderel.DocumentViewer.Model.DocumentParts;

    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// The OfficeDocumentPartTest type.
    /// </summary>
    [TestClass]
    public class OfficeDocumentPartTest
    {
        /// <summary>
        /// Formats that must be among the supported formats.
        /// </summary>
        private static readonly IEnumerable<FileType> TestCases = new[]
                                                                          {
                                                                              FileType.Ms_Publisher,
                                                                              FileType.Ms_Access,
                                                                          };

        /// <summary>
        /// The TestNumberOfSupportedFormats.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void TestNumberOfSupportedFormats()
        {
            // An exact count, so any change to the format list, even adding a single entry, fails
            // here until this number is updated.
            Assert.AreEqual(27, OfficeDocumentPart.GetSupportedFormats().Count);
        }

        /// <summary>
        /// The TestTestCases.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void TestTestCases()
        {
            // GetSupportedFormats is called again for each case, and the format name is passed as
            // the failure message so the assertion output names the missing format.
            foreach (var supportedFormat in TestCases)
            {
                // verify
                Assert.IsTrue(OfficeDocumentPart.GetSupportedFormats().Contains(supportedFormat), supportedFormat.ToString());
            }
        }
    }
}
