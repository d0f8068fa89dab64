/*
 * Checks that ReadOnlyFileStreamHelper.Open yields a stream that can be read but not written,
 * using an empty temp file that is created for each test and deleted afterwards.
 */
using System.IO;
using Torderel.DocumentViewer.Utils.FileSystem;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Utils.Test.FileSystem
{
    [TestClass]
    public class ReadOnlyFileStreamHelperTest
    {
        private string _filename;

        [TestInitialize]
        public void Init()
        {
            _filename = Path.GetTempFileName();
            // Disposing the stream from File.Create at once releases its handle before the test
            // opens the file.
            File.Create(_filename).Dispose();
        }

        [TestCleanup]
        public void Cleanup()
        {
            File.Delete(_filename);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void TestOpen()
        {
            using (FileStream stream = ReadOnlyFileStreamHelper.Open(_filename))
            {
                Assert.IsFalse(stream.CanWrite);
                Assert.IsTrue(stream.CanRead);
            }
        }
    }
}
