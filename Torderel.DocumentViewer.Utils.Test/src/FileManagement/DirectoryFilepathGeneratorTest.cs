/*
 * Checks that the directory-based path generator puts a temp file path inside a new subfolder of
 * the temp directory. It calls CreateDirectory once on that subfolder and returns a rooted path
 * whose last folder is eight characters long. It keeps only the input's file name, drops any
 * network folder and accepts a null input. Each test builds the generator through the helper,
 * which replaces the shared mock, so Verify always checks the mock of the current test.
 */
using System.IO;
using System.Linq;
using Torderel.DocumentViewer.Utils.FileManagement;
using Torderel.DocumentViewer.Utils.FileSystem;
using Moq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Utils.Test.FileManagement
{
    [TestClass]
    public class DirectoryFilepathGeneratorTest
    {
        /// <summary>
        /// Replaced on every helper call, so a test must create the generator before it verifies
        /// against this field.
        /// </summary>
        private Mock<IDirectoryWrapper> _directoryWrapperMock;

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__Executed_Correctly__Create_Directory_Is_Called_On_Subdirectorypath()
        {
            // Backslashes are doubled so the regex matches them literally; for example, the path
            // C:\T becomes the pattern ^C:\\T. The \S{8,} part then requires at least eight
            // non-whitespace characters after the temp directory.
            var format = "^" + TempPathConstants.PathToTempDirectory.Replace("\\", "\\\\") + "\\S{8,}"; 
            CreateDirectoryTempFileManager().Generate("test.pdf");

            _directoryWrapperMock.Verify(
                wrapper => wrapper.CreateDirectory(It.IsRegex(format)),
                Times.Once);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__Filename_Is_Given__Absolute_Path_To_A_File_Is_Returned()
        {
            Assert.IsTrue(Path.IsPathRooted(CreateDirectoryTempFileManager().Generate("test.pdf")));
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__Executed_Correctly__Length_Of_Last_Directory_Is_8()
        {
            var outputPath = CreateDirectoryTempFileManager().Generate("test.pdf");
            // GetDirectoryName strips the file name, and the last segment after splitting is the
            // generated subfolder. A null directory name gives null, which fails the comparison
            // with 8.
            Assert.AreEqual(8, Path.GetDirectoryName(outputPath)?.Split(Path.DirectorySeparatorChar).Last().Length);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__Filename_Is_Given__Path_Contains_Filename()
        {
            var outputPath = CreateDirectoryTempFileManager().Generate("test.pdf");
            Assert.AreEqual("test.pdf", Path.GetFileName(outputPath));
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Generate_NetworkPathIsUsed()
        {
            var filename = "Test34_23.pdf";
            // A UNC path: the four leading backslashes in the source become two at runtime.
            var path = "\\\\dms.fileserver.example\\dev_root\\Root2\\Beispielfirma\\Modellhaus KG\\leistungsscheine\\2021\\05";
            var fullpath = path + "\\" + filename;
            var outputPath = CreateDirectoryTempFileManager().Generate(fullpath);
            Assert.IsTrue(outputPath.StartsWith(TempPathConstants.PathToTempDirectory));
            Assert.IsTrue(outputPath.EndsWith(filename));
            // The whole source folder must be gone from the result, not only its server prefix.
            Assert.IsFalse(outputPath.Contains(path));
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Generate_PathIsNull()
        {
            var path = "";
            try
            {
                var directoryTempFileManger = CreateDirectoryTempFileManager();
                path = directoryTempFileManger.Generate(null);
            }
            catch (System.Exception e)
            {
                // Reports any exception as an assertion failure that carries its message, instead
                // of as an unhandled test error.
                Assert.Fail("Expected no exception, but got: " + e.Message);
            }
            Assert.IsTrue(path.StartsWith(TempPathConstants.PathToTempDirectory));
        }
        
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Generate_PathIsEmpty()
        {
            var path = "";
            try
            {
                var directoryTempFileManger = CreateDirectoryTempFileManager();
                path = directoryTempFileManger.Generate("");
            }
            catch (System.Exception e)
            {
                Assert.Fail("Expected no exception, but got: " + e.Message);
            }
            Assert.IsTrue(path.StartsWith(TempPathConstants.PathToTempDirectory));
        }

        /// <summary>
        /// Stores the new mock in the field before passing it to the generator, so Verify in the
        /// calling test sees the calls that this instance made.
        /// </summary>
        private DirectoryFilepathGenerator CreateDirectoryTempFileManager()
        {
            _directoryWrapperMock = new Mock<IDirectoryWrapper>();
            return new DirectoryFilepathGenerator(_directoryWrapperMock.Object);
        }
    }
}
