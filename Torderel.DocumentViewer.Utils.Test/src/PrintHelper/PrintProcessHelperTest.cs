/*
 * Checks that PrintProcessHelper.Print starts the print process. It uses a mocked config file
 * whose name is configuration.cfg and a process-starting delegate that only records that it was
 * called.
 */
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.TestFramework;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;

namespace Torderel.DocumentViewer.Utils.Test.PrintHelper
{
    [TestClass]
    public class PrintProcessHelperTest
    {
        #region Fields

        private Mock<IPrintServiceConfigFile> _configFileMock;

        #endregion

        #region Test Initialization

        [TestInitialize]
        public void Setup()
        {
            _configFileMock = new Mock<IPrintServiceConfigFile>();
        }

        #endregion

        #region Test Methods

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void
            Print___Given_A_Document_With_Valid_DocumentParts___Then_PrintingProcess_Is_Started_Correctly()
        {
            // Given
            MockHelper.SetMockedReturnValue<IPrintServiceConfigFile, string>(_configFileMock, mock=>mock.GetFilename(), "configuration.cfg");
            bool isInvoked = false;
            // Both string arguments are ignored, so the test proves only that Print invoked the
            // delegate, not what it passed.
            var createProcess = new System.Action<string, string>((s, s1) => isInvoked = true);

            // The delegate is injected through the constructor, so calling Print here launches no
            // process.
            var instance = new PrintProcessHelper(_configFileMock.Object, createProcess);

            // When
            instance.Print(new Mock<IDocument>().Object);

            // Then
            Assert.IsTrue(isInvoked);
        }

        #endregion
    }
}
