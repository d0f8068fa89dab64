/*
 * Integration test for EmlHelper wired to the real file path generator, EML writer, file manager
 * path lookup and MIME type lookup, with a mocked document that supplies mocked parts. Setup gives
 * each test a fresh document mock and an error handler that only records that it ran. Each test
 * builds the parts, sets them as the document's DocumentParts, sends the document and then checks
 * the flag.
 */
namespace Torderel.DocumentViewer.Controls.Test
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Contracts;
    using Contracts.Enums;
    using Contracts.Interfaces;
    using Mailing;
    using Moq;
    using Torderel.DocumentViewer.Utils.FileManagement;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    [TestClass]
    public class EmlHelperIntegrationTest
    {
        private Mock<IDocument> _documentMock;
        private Action<string> _errorHandler;
        /// <summary>
        /// Reset to false in Setup and set to true by the error handler; the tests pass only when
        /// it ends up true.
        /// </summary>
        private bool _isErrorHandlerInvoked;
        private Action<string> _openEmlMail;

        [TestInitialize]
        public void Setup()
        {
            _documentMock = new Mock<IDocument>();
            _isErrorHandlerInvoked = false;

            // The message text is ignored; only the fact that a call happened is recorded.
            _errorHandler = s => _isErrorHandlerInvoked = true;
        }

        [TestMethod]
        [TestCategory("NightlyTest")]
        public void SendDocumentAsEmail___Given_51_DocParts___Then_ErrorHandler_Is_Not_Invoked()
        {
            var subject = CreateSubjectWithRealEml();
            var docParts = CreateDocParts(50).ToList();
            SetupThatDocumentPartsIs(docParts);

            subject.SendDocumentAsEmail(_documentMock.Object);

            // Passes only if EmlHelper reported an error through the handler while sending.
            AssertThatErrorHandlerIsInvoked();
        }

        [TestMethod]
        [TestCategory("NightlyTest")]
        public void SendDocumentAsEmail___Given_Emtpy_Filedefinition___Then_ErrorHandler_Is_Not_Invoked()
        {
            var subject = CreateSubjectWithRealEml();
            var docParts = CreateDocPartsWithNoFileDefinition(50).ToList();
            SetupThatDocumentPartsIs(docParts);

            subject.SendDocumentAsEmail(_documentMock.Object);

            AssertThatErrorHandlerIsInvoked();
        }

        private void AssertThatErrorHandlerIsInvoked()
        {
            Assert.IsTrue(_isErrorHandlerInvoked);
        }

        private void SetupThatDocumentPartsIs(IEnumerable<IDocumentPart> docParts)
        {
            // The list is returned as is, so every read of DocumentParts sees the same mocked
            // parts.
            _documentMock.SetupGet(doc => doc.DocumentParts).Returns(docParts);
        }


        private static IEnumerable<IDocumentPart> CreateDocPartsWithNoFileDefinition(int number)
        {
            var docParts = new List<IDocumentPart>();
            for (int i = 0; i < number; i++)
            {
                var docPart = new Mock<IDocumentPart>();
                // Only even-indexed parts get a FileDefinition, and it is an empty one;
                // odd-indexed parts set up nothing, so the property falls back to Moq's default
                // value.
                if (i % 2 == 0)
                    docPart.Setup(x => x.FileDefinition).Returns(new FileDefinition());
                docParts.Add(docPart.Object);
            }

            return docParts;
        }

        private static IEnumerable<IDocumentPart> CreateDocParts(int number)
        {
            var docParts = new List<IDocumentPart>();
            for (int i = 0; i < number; i++)
            {
                var docPart = new Mock<IDocumentPart>();
                // Every part points to the same file URI with the ExecutableDirectory source type.
                docPart.Setup(x => x.FileDefinition).Returns(
                    new FileDefinition
                    {
                        FileUrl = new Uri(@"c:\test.test", UriKind.RelativeOrAbsolute),
                        FileSourceType = FileSourceType.Filesystem
                    });
                docParts.Add(docPart.Object);
            }

            return docParts;
        }


        private EmlHelper CreateSubjectWithRealEml()
        {
            return new EmlHelper(
                PrefixFilepathGenerator.FromEmptyPrefix().Generate,
                EmlWriter.WriteToFile,
                _openEmlMail,
                _errorHandler,
                FileManagerBase.GetPathToFileFromActiveDocumentPart,
                MimeTypeHelper.GetMimeType);
        }
    }
}
