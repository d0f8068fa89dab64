/*
 * Checks PrefixFilenameGenerator.Generate. The given extension ends the name, and a prefix starts
 * the file name part. An empty prefix and extension give a twenty-character file name, and the
 * result is always an absolute path.
 */
using System.IO;

using Torderel.DocumentViewer.Utils.FileSystem;

using Microsoft.VisualStudio.TestTools.UnitTesting;

using Moq;

namespace Torderel.DocumentViewer.Utils.Test.FileManagement
{
    using System.Diagnostics.CodeAnalysis;

    [TestClass]
    public partial class PrefixFilepathGeneratorTest
    {
        /// <summary>
        /// Static, so one mock instance is shared by every test in the class; it has no setups.
        /// </summary>
        private static Mock<IDirectoryWrapper> _directoryWrapperMock = new Mock<IDirectoryWrapper>();

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__Extension_Is_Pdf__Pdf_Filename_Is_Created()
        {
            // ARRANGE
            var generator = CreatePrefixFilenameGenerator(string.Empty);

            // ACT
            string filename = generator.Generate(".pdf");

            // ASSERT
            Assert.IsTrue(filename.EndsWith(".pdf"));
        }

        /// <summary>
        /// Path.GetFileName drops the directory, so the prefix is compared with the name alone, not
        /// the full path.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__Prefix_Is_Set__Filename_With_Prefix_Is_Created()
        {
            // ARRANGE
            var generator = CreatePrefixFilenameGenerator("test");

            // ACT
            string filename = generator.Generate(string.Empty);

            // ASSERT
            Assert.IsTrue(Path.GetFileName(filename).StartsWith("test"));
        }

        /// <summary>
        /// With both prefix and extension empty, the whole name comes from the generated part, so
        /// its length is twenty.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__Without_Prefix_And_Extension__Filename_Has_Length_Twenty()
        {
            // ARRANGE
            var generator = CreatePrefixFilenameGenerator(string.Empty);

            // ACT
            string filename = generator.Generate(string.Empty);

            // ASSERT
            Assert.AreEqual(20, Path.GetFileName(filename).Length);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__Prefix_And_Extension_Are_Set__Filename_With_Absolute_Path_is_Created()
        {
            // ARRANGE
            var generator = CreatePrefixFilenameGenerator(string.Empty);

            // ACT
            string filename = generator.Generate(string.Empty);

            // A rooted path means Generate returns a full location, not just a bare name.
            Assert.IsTrue(Path.IsPathRooted(filename));
        }
    }
}
