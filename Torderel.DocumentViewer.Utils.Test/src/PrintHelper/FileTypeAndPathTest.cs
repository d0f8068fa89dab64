/*
 * Checks both directions of FileTypeAndPath's argument form: ToArgument joins the file type name
 * and the path with a colon, and the string constructor splits such an argument back into type and
 * path.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Utils.Test.PrintHelper
{
    [TestClass]
    public class FileTypeAndPathTest
    {
        #region Test Methods

        /// <summary>
        /// The enum member name, not its number, comes before the colon.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void ToArgument___Given_FileTypeAndPath___Then_Correct_Format_Is_Returned()
        {
            // Given

            var instance = new FileTypeAndPath(FileType.Pdf, "foobar.pdf");

            // When

            var argument = instance.ToArgument();

            // Then

            Assert.AreEqual("Pdf:foobar.pdf", argument);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Constructor___Given_FileTypeAndPath___Then_Correct_Object_Is_Created()
        {
            // Given

            // When

            var instance = new FileTypeAndPath(FileType.Pdf, "foobar.pdf");

            // Then

            Assert.AreEqual(FileType.Pdf, instance.FileType);
            Assert.AreEqual("foobar.pdf", instance.Path);
        }

        /// <summary>
        /// Mirrors the ToArgument test: "Pdf:foobar.pdf" parses to FileType.Pdf and "foobar.pdf",
        /// so a value survives a round trip through its argument string.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Constructor___Given_StringArgument___Then_Correct_Object_Is_Created()
        {
            // Given

            // When
            var instance = new FileTypeAndPath("Pdf:foobar.pdf");

            // Then
            Assert.AreEqual(FileType.Pdf, instance.FileType);
            Assert.AreEqual("foobar.pdf", instance.Path);
        }

        #endregion
    }
}
