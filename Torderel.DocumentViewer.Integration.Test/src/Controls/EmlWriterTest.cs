/*
 * Checks that EmlWriter writes an e-mail file whose bytes match a stored expected file, and that
 * it enforces two limits on attachments. The first pair of tests brackets the total size: 24
 * copies of 1.tif must pass, while 25 copies must throw ArgumentOutOfRangeException. The second
 * pair brackets the count: 50 attachments pass, while 51 throw. Cleanup deletes the output after
 * each test, and File.Delete does not throw if no file was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torderel.DocumentViewer.Controls.Mailing;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test.Controls
{
  [TestClass]
  public class EmlWriterTest
  {
    /// <summary>
    /// All tests write to this relative path, so they share one output file and rely on Cleanup to
    /// remove it.
    /// </summary>
    const string PathToEml = "test.eml";

    [TestCleanup]
    public void Cleanup()
    {
      File.Delete(PathToEml);
    }

    [TestMethod]
    public void WriteToFile__Given_Attachments__EML_Is_Created()
    {
      var attachments = new List<Attachment>
      {

        new Attachment(
          TestDataFileManager.GetFullPath("1.png"),
          "1.png",
          "image/png"),
        new Attachment(
          TestDataFileManager.GetFullPath("2.png"),
          "2.png",
          "image/png")
      };
      EmlWriter.WriteToFile(PathToEml, attachments);

      // The comparison is byte for byte, so any change in header order, line breaks or encoding in
      // the writer breaks this test until expected.eml is regenerated.
      Assert.IsTrue(ByteWiseEquals(PathToEml, TestDataFileManager.GetFullPath("expected.eml")));
    }

    [TestMethod]
    [ExpectedException(typeof(ArgumentOutOfRangeException))]
    public void WriteToFile__Given_Attachments_With_Filesize_Bigger_Than_50MB__ArgumentOutOfRangeException_Is_Thrown()
    {
      // Enumerable.Repeat adds the same Attachment instance 25 times, so the total size is 25
      // times the size of 1.tif.
      var attachments = Enumerable.Repeat(
        new Attachment(
          TestDataFileManager.GetFullPath("1.tif"),
          "1.tif",
          "image/png"), 25).ToList();
      EmlWriter.WriteToFile(PathToEml, attachments);
    }

    [TestMethod]
    public void WriteToFile__Given_Attachments_With_Filesize_Less_Than_50MB__EML_Is_Created()
    {
      var attachments = Enumerable.Repeat(
        new Attachment(
          TestDataFileManager.GetFullPath("1.tif"),
          "1.tif",
          "image/png"), 24).ToList();
      EmlWriter.WriteToFile(PathToEml, attachments);

      Assert.IsTrue(File.Exists(PathToEml));
    }

    [TestMethod]
    [ExpectedException(typeof(ArgumentOutOfRangeException))]
    public void WriteToFile__Given_More_Than_50_Attachments__ArgumentOutOfRangeException_Is_Thrown()
    {
      var attachments = Enumerable.Repeat(
        new Attachment(
          TestDataFileManager.GetFullPath("1.png"),
          "1.png",
          "image/png"), 51).ToList();
      EmlWriter.WriteToFile(PathToEml, attachments);
    }

    [TestMethod]
    public void WriteToFile__Given_50_Attachments__EML_Is_Created()
    {
      var attachments = Enumerable.Repeat(
        new Attachment(
          TestDataFileManager.GetFullPath("1.png"),
          "1.png",
          "image/png"), 50).ToList();
      EmlWriter.WriteToFile(PathToEml, attachments);

      Assert.IsTrue(File.Exists(PathToEml));
    }

    /// <summary>
    /// Reads both files in 2048-byte chunks and compares each pair of chunks. It returns false as
    /// soon as the chunk lengths or their contents differ, and true only when both files reach the
    /// end in the same pass.
    /// </summary>
    private static bool ByteWiseEquals(string file1, string file2)
    {
      const int bytesToRead = 2048;
      using (FileStream f1 = new FileStream(file1,FileMode.Open), f2 = new FileStream(file2,FileMode.Open))
      {
        int n1, n2;
        byte[] s1 = new byte[bytesToRead], s2 = new byte[bytesToRead];
        do
        {
          n1 = f1.Read(s1, 0, bytesToRead);
          n2 = f2.Read(s2, 0, bytesToRead);

          if (n1 != n2) return false;
          // Both reads returned zero bytes at once, so every earlier chunk matched and both files
          // ended together.
          if (n1 == 0) return true;
        } while (s1.Take(n1).SequenceEqual(s2.Take(n2)));
        return false;
      }
    }
  }
}
