/*
 * Checks ClassesRootRegistry.GetExtensionFromRegistry, which looks up the file extension for a
 * MIME type. The test walks a table of pairs, each with the expected extension and the MIME type
 * to look up. The results depend on the registry of the machine that runs the test.
 */
using Torderel.DocumentViewer.Utils;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test.Contracts
{
  [TestClass]
  public class ExtensionFromRegistryTest
  {
    /// <summary>
    /// A non-ASCII MIME type that no registry entry matches.
    /// </summary>
    static readonly string UnicodeMimeType = $"nix/{"\u03b1\u03b2\u03b3\u03b4"}";
    private static readonly TupleList<string, string> TestCases = new TupleList<string, string>
    {
      {".txt", "text/plain"},
      {".mp3", "audio/mpeg"},
      {".xlsm", "application/vnd.ms-excel.sheet.macroEnabled.12"},
      {".xlsm", "application/vnd.ms-excel.sheet.macroenabled.12"},
      {null, null},
      {"", UnicodeMimeType },
      {"", "application/gibt-es-nicht"},
      {"", "application/unknown" }
    };

    [TestMethod]
    public void TestTestCases()
    {
      foreach (var item in TestCases)
      {
        // The tuple's text is the assertion message, so a failure names the pair that did not
        // match.
        Assert.AreEqual(item.Item1, Torderel.DocumentViewer.Contracts.ClassesRootRegistry.GetExtensionFromRegistry(item.Item2),
          item.ToString());
      }
    }
  }
}
