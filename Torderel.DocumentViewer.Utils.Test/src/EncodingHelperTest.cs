/*
 * Checks that EncodingHelper falls back to Windows code page 1252 and that its text reader
 * switches to UTF-32 once a byte order mark is read. Each test gets a fresh temp file, written as
 * UTF-32 in Init and removed in Cleanup.
 */
using System.IO;
using System.Text;

using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Utils.Test
{
    [TestClass]
    public class EncodingHelperTest
    {
        private string _filename;

        [TestInitialize]
        public void Init()
        {
            // GetTempFileName creates an empty file, so the writer below starts at position zero
            // and writes the UTF-32 byte order mark before the three lines.
            _filename = Path.GetTempFileName();

            using (var w = new StreamWriter(_filename, true, Encoding.UTF32))
            {
                w.WriteLine(true);
                w.WriteLine(109);
                w.WriteLine("!/(&üÜÖ");
            }
        }

        [TestCleanup]
        public void Cleanup()
        {
            File.Delete(_filename);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void TestDefaultEncoding()
        {
            Assert.AreEqual(Encoding.GetEncoding(1252), EncodingHelper.DefaultEncoding);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void TestGetTextReader_Default()
        {
            // Nothing has been read yet, so the reader still reports the encoding it was opened
            // with rather than one detected from the file.
            using (var reader = EncodingHelper.GetTextReader(_filename))
            {
                Assert.AreEqual(EncodingHelper.DefaultEncoding, reader.CurrentEncoding);
            }
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void TestGetTextReader_Bom_Detection()
        {
            using (var reader = EncodingHelper.GetTextReader(_filename))
            {
                reader.ReadLine();
                Assert.AreEqual(Encoding.UTF32, reader.CurrentEncoding);
            }
        }
    }
}
