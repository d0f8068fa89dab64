/*
 * Checks that the empty-prefix factory returns a generator whose Prefix is exactly an empty
 * string; null would fail the comparison.
 */
using Torderel.DocumentViewer.Utils.FileManagement;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Utils.Test.FileManagement
{
    [TestClass]
    public class PrefixFilepathGeneratorFromEmtpyPrefixTest
    {
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Resulting_Prefix_Is_Empty()
        {
            var prefixFileManager = PrefixFilepathGenerator.FromEmptyPrefix();
            Assert.AreEqual("", prefixFileManager.Prefix);
        }

    }
}
