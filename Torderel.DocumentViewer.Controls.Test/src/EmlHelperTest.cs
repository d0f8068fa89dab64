/*
 * Checks the e-mail helper by handing it six stub delegates and a mocked document, then reading
 * flags that the stubs set. Setup rebuilds every stub and clears every flag before each test.
 * CreateSubject wires the current stubs into a new helper, and SetupThatDocumentPartsIs sets what
 * the document mock reports as its parts. A test may swap a stub field before CreateSubject to
 * inject a failure. The assertions afterwards only check whether the error handler or the open
 * action ran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.Mailing;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class EmlHelperTest
    {
        /// <summary>
        /// Each test configures only DocumentParts; any other member of this loose mock returns
        /// Moq's default value for its type.
        /// </summary>
        private Mock<IDocument> _documentMock;
        private Func<string, string> _filepathGenerator;
        private Action<string, ICollection<Attachment>> _createEmlMail;
        private bool _isCreateEmlActionInvoked;
        private Action<string> _errorHandler;
        private Func<IDocumentPart, string> _getFilename;
        private Func<string, string> _getMimeType;
        /// <summary>
        /// These flags are flipped by the stub delegates and are the only evidence a test has that
        /// a callback ran, so Setup must clear them before every test.
        /// </summary>
        private bool _isErrorHandlerInvoked;
        private Action<string> _openEmlMail;
        private bool _isOpenEmlMailActionInvoked;

        [TestInitialize]
        public void Setup()
        {
            _documentMock = new Mock<IDocument>();
            // The stubs ignore their inputs and return fixed values, so the outcome depends only
            // on the document passed in and on whether a stub throws.
            _filepathGenerator = s => "c:\test.eml";
            _isCreateEmlActionInvoked = false;
            _createEmlMail = (document, path) => { _isCreateEmlActionInvoked = true; };
            _isErrorHandlerInvoked = false;
            _errorHandler = s => { _isErrorHandlerInvoked = true; };
            _isOpenEmlMailActionInvoked = false;
            _openEmlMail = s => { _isOpenEmlMailActionInvoked = true; };
            _getFilename = part => @"c:\test.2";
            _getMimeType = s => "mime\type";
        }

        /// <summary>
        /// The arguments follow the constructor's order: path generator, create, open, error
        /// handler, file name, MIME type. The delegates are read from the fields when this runs, so
        /// a test that replaces a field must do so before calling it.
        /// </summary>
        private EmlHelper CreateSubject()
        {
            return new EmlHelper(_filepathGenerator, _createEmlMail, _openEmlMail, _errorHandler, _getFilename, _getMimeType);
        }

        private void SetupThatDocumentPartsIs(IEnumerable<IDocumentPart> docParts)
        {
            _documentMock.SetupGet(doc => doc.DocumentParts).Returns(docParts);
        }

        /// <summary>
        /// Builds number independent part mocks, each reporting a local file source. A number of 0
        /// gives an empty list.
        /// </summary>
        private static IEnumerable<IDocumentPart> CreateDocParts(int number)
        {
            var docParts = new List<IDocumentPart>();
            for (var i = 0; i < number; i++)
            {
                var docPartMock = new Mock<IDocumentPart>();
                docPartMock.Setup(docPart => docPart.FileDefinition)
                    .Returns(new FileDefinition
                    {
                        FileUrl = new Uri(@"c:\test.test", UriKind.RelativeOrAbsolute),
                        FileSourceType = FileSourceType.Filesystem
                    })
                ;
                docParts.Add(docPartMock.Object);
            }

            return docParts;
        }

        private void AssertThatErrorHandlerIsInvoked()
        {
            Assert.IsTrue(_isErrorHandlerInvoked);
        }

        private void AssertThatErrorHandlerIsNotInvoked()
        {
            Assert.IsFalse(_isErrorHandlerInvoked);
        }

        private void AssertThatOpenEmlActionIsInvoked()
        {
            Assert.IsTrue(_isOpenEmlMailActionInvoked);
        }


        /// <summary>
        /// A null document must be reported through the error handler rather than thrown, because
        /// an escaping exception would fail the test before the assertion runs.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void SendDocumentAsEmail___Given_Document_Is_Null___Then_ErrorHandler_Is_Invoked()
        {
            // Given

            // When
            CreateSubject().SendDocumentAsEmail(null);

            AssertThatErrorHandlerIsInvoked();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void SendDocumentAsEmail___Given_DocParts_Is_Null___Then_ErrorHandler_Is_Invoked()
        {
            // Given
            var subject = CreateSubject();

            // A document whose parts are null is handled like a missing document and goes to the
            // error handler.
            SetupThatDocumentPartsIs(null);

            // When
            subject.SendDocumentAsEmail(_documentMock.Object);

            AssertThatErrorHandlerIsInvoked();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void SendDocumentAsEmail___Given_DocParts_Is_Empty___Then_ErrorHandler_Is_Invoked()
        {
            // Given
            var subject = CreateSubject();

            // An empty part list is also an error, so at least one part is needed before a mail is
            // built.
            SetupThatDocumentPartsIs(Enumerable.Empty<IDocumentPart>());

            // When
            subject.SendDocumentAsEmail(_documentMock.Object);

            AssertThatErrorHandlerIsInvoked();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void SendDocumentAsEmail___Given_ArgumentException_While_Creating_Eml___Then_ErrorHandler_Is_Invoked()
        {
            // Given
            _createEmlMail = (s, attachments) => { throw new ArgumentException("some message"); };

            // The throwing stub is assigned above, so this call captures it. The test passes only
            // if the helper catches the ArgumentException and routes it to the error handler.
            var subject = CreateSubject();

            var docParts = new List<IDocumentPart>(CreateDocParts(5));

            SetupThatDocumentPartsIs(docParts);

            // When
            subject.SendDocumentAsEmail(_documentMock.Object);

            AssertThatErrorHandlerIsInvoked();
        }

        /// <summary>
        /// Fifty valid parts and no throwing stub make up the success path, where no error may be
        /// reported.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void SendDocumentAsEmail___Given_50_DocParts___Then_ErrorHandler_Is_Not_Invoked()
        {
            // Given
            var subject = CreateSubject();

            var docParts = new List<IDocumentPart>(CreateDocParts(50));

            SetupThatDocumentPartsIs(docParts);

            // When
            subject.SendDocumentAsEmail(_documentMock.Object);

            AssertThatErrorHandlerIsNotInvoked();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void SendDocumentAsEmail___Given_50_DocParts___Then_CreateEmlAction_And_OpenEmlAction_Are_Invoked()
        {
            // Given
            var subject = CreateSubject();

            var docParts = new List<IDocumentPart>(CreateDocParts(50));

            SetupThatDocumentPartsIs(docParts);

            // When
            subject.SendDocumentAsEmail(_documentMock.Object);

            // The open stub's flag confirms that the helper went on to open the mail for a valid
            // document.
            AssertThatOpenEmlActionIsInvoked();
        }
    }
}
