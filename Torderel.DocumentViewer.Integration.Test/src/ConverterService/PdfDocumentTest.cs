/*
 * Unit tests for PdfDocument that run it against mocked PDF and imaging wrappers, so each
 * behaviour is seen only through the calls it makes and the values it returns. Setup builds a
 * fresh document over one wrapper mock and a factory that always hands back a second, "from empty"
 * mock; SaveInto uses that second mock as the new document it writes. Private helpers (IsZugferd,
 * ParseDate, ThrowIfNoFileContent, GetAnnotationRect, GetSize) are reached through MSTest's
 * PrivateObject and PrivateType reflection helpers. Most assertions verify exact call counts,
 * which pin down the order and branching inside the tested methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.ConverterService.Documents;
using Torderel.DocumentViewer.IConverterService;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using Size = System.Windows.Size;

namespace Torderel.DocumentViewer.Integration.Test.ConverterService
{
    /// <summary>
    /// Each test arranges return values on loose Moq mocks, so any member that isn't set up returns
    /// its default (0, null, or an empty struct), and several tests rely on that.
    /// </summary>
    [TestClass]
    public class PdfDocumentTest
    {
        #region private fields

        /// <summary>
        /// Wrapper for the already-open source PDF; PdfDocument reads pages, annotations and
        /// attachments from it and disposes it.
        /// </summary>
        private Mock<IGdPicturePdfWrapper> _iGdPicturePdfWrapperMock;
        /// <summary>
        /// Stands in for a newly created empty PDF; pages are cloned into it and it is saved and
        /// disposed by SaveInto.
        /// </summary>
        private Mock<IGdPicturePdfWrapper> _iGdPicturePdfWrapperFromEmptyMock;
        /// <summary>
        /// Factory passed to PdfDocument; it returns the same from-empty mock on every call, so
        /// tests can verify calls made on whatever document PdfDocument creates.
        /// </summary>
        private Func<IGdPicturePdfWrapper> _iGdPicturePdfWrapperFactory;
        /// <summary>
        /// Instance under test, rebuilt before every test so mock setups and call counts never
        /// carry over between tests.
        /// </summary>
        private PdfDocument _pdfDocument;

        #endregion

        #region Setup

        /// <summary>
        /// Runs before each test method; without a fresh pair of mocks, the Times.Once checks would
        /// count calls from earlier tests.
        /// </summary>
        [TestInitialize]
        public void Setup()
        {
            _iGdPicturePdfWrapperMock = new Mock<IGdPicturePdfWrapper>();
            _iGdPicturePdfWrapperFromEmptyMock = new Mock<IGdPicturePdfWrapper>();
            // A lambda rather than a direct object, so PdfDocument decides when a new document is
            // created.
            _iGdPicturePdfWrapperFactory = () => _iGdPicturePdfWrapperFromEmptyMock.Object;

            // Source wrapper and factory are both injected, so no real PDF library call happens
            // anywhere in these tests.
            _pdfDocument = new PdfDocument(_iGdPicturePdfWrapperMock.Object, _iGdPicturePdfWrapperFactory);
        }

        #endregion

        #region Tests

        /// <summary>
        /// The page count is passed straight through from the wrapper, read exactly once.
        /// </summary>
        [TestMethod]
        public void GetPageCount_MethodCalled()
        {
            //Arrange
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageCount())
                .Returns(3);

            //Act
            var result = _pdfDocument.GetPageCount();

            //Assert
            Assert.AreEqual(3, result);
            // Times.Once also rules out PdfDocument caching the count from an earlier call or
            // querying it twice.
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageCount(), Times.Once, "GetPageCount method called more or less than once!");
        }

        /// <summary>
        /// Disposing the document must dispose the wrapped source PDF exactly once.
        /// </summary>
        [TestMethod]
        public void Dispose_MethodCalled()
        {
            //Act
            _pdfDocument.Dispose();

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.Dispose(), Times.Once, "Dispose method called more or less than once!");
        }

        /// <summary>
        /// SaveInto takes a zero-based start index and a count: index 0, count 1 must clone page 1
        /// of the source, so page numbers on the wrapper are one-based.
        /// </summary>
        [TestMethod]
        public void SaveInto_StartIndex_Zero_Count_One()
        {
            //Act
            var result = _pdfDocument.SaveInto(0, 1, "test file");

            //Assert
            _iGdPicturePdfWrapperFromEmptyMock.Verify(x => x.ClonePage(_iGdPicturePdfWrapperMock.Object, 1), Times.Once, "ClonePage method called more or less than once!");
            // The target path is handed unchanged to the new document's SaveToFile.
            _iGdPicturePdfWrapperFromEmptyMock.Verify(x => x.SaveToFile("test file"), Times.Once, "SaveToFile method called more or less than once!");
            // The temporary document from the factory is disposed after saving, so the caller does
            // not own it.
            _iGdPicturePdfWrapperFromEmptyMock.Verify(x => x.Dispose(), Times.Once, "Disposed method called more or less than once!");
            // SaveInto returns the same PdfDocument instance, not the saved copy, allowing calls
            // to be chained.
            Assert.AreEqual(_pdfDocument, result, "PdfDocument objects are not equal!");
        }

        /// <summary>
        /// The null is wrapped in an object array because passing a bare null would be read as a
        /// null argument list rather than one null argument.
        /// </summary>
        [TestMethod]
        [ExpectedException(typeof(ConvertingException))]
        public void ThrowIfNoFileContent_fileContent_null()
        {
            //Arrange
            PrivateType privateType = new PrivateType(typeof(PdfDocument));

            //Act
            privateType.InvokeStatic("ThrowIfNoFileContent", new object[] { null });
        }

        /// <summary>
        /// Any non-null array passes the check; the ten zero bytes here mean the check looks at the
        /// reference, not at the content.
        /// </summary>
        [TestMethod]
        public void ThrowIfNoFileContent_fileContent_emptyArray()
        {
            //Arrange
            byte[] testArray = new byte[10];
            // The byte array is not an object array, so it goes through params as a single
            // argument.
            PrivateType privateType = new PrivateType(typeof(PdfDocument));

            //Act
            privateType.InvokeStatic("ThrowIfNoFileContent", testArray);

            //Assert
            Assert.IsTrue(true);
        }

        /// <summary>
        /// IsZugferd decides from the attachment file name alone whether the attachment is an
        /// e-invoice payload.
        /// </summary>
        [TestMethod]
        public void IsZugferd_Returns_true()
        {
            //Arrange
            PrivateObject privateObject = new PrivateObject(_pdfDocument);
            // The ZUGFeRD invoice file name in its usual capitalisation.
            string value = "ZUGFeRD-invoice.xml";

            //Act
            var result = privateObject.Invoke("IsZugferd", value);

            //Assert
            Assert.AreEqual(true, result);
        }

        /// <summary>
        /// Same name in mixed case: the comparison must ignore case.
        /// </summary>
        [TestMethod]
        public void IsZugferd_WithZF1p0CaseInsensitive_Returns_true()
        {
            //Arrange
            PrivateObject privateObject = new PrivateObject(_pdfDocument);
            string value = "zugferd-INVOICe.xMl";

            //Act
            var result = privateObject.Invoke("IsZugferd", value);

            //Assert
            Assert.AreEqual(true, result);
        }

        /// <summary>
        /// The Factur-X file name is also accepted as ZUGFeRD.
        /// </summary>
        [TestMethod]
        public void IsZugferd_WithZF2p1_Returns_true()
        {
            //Arrange
            PrivateObject privateObject = new PrivateObject(_pdfDocument);
            string value = "factur-x.xml";

            //Act
            var result = privateObject.Invoke("IsZugferd", value);

            //Assert
            Assert.AreEqual(true, result);
        }

        /// <summary>
        /// Mixed-case Factur-X name, again matched without regard to case.
        /// </summary>
        [TestMethod]
        public void IsZugferd_WithZF21CaseInsensitive_Returns_true()
        {
            //Arrange
            PrivateObject privateObject = new PrivateObject(_pdfDocument);
            string value = "Factur-X.xMl";

            //Act
            var result = privateObject.Invoke("IsZugferd", value);

            //Assert
            Assert.AreEqual(true, result);
        }

        /// <summary>
        /// An arbitrary XML name is not enough; only the recognised names count.
        /// </summary>
        [TestMethod]
        public void IsZugferd_Returns_false()
        {
            //Arrange
            PrivateObject privateObject = new PrivateObject(_pdfDocument);
            string value = "test.xml";

            //Act
            var result = privateObject.Invoke("IsZugferd", value);

            //Assert
            Assert.AreEqual(false, result);
        }

        /// <summary>
        /// An XRechnung file name is another e-invoice format but is deliberately not reported as
        /// ZUGFeRD.
        /// </summary>
        [TestMethod]
        public void IsZugferd_WithXRechnung_Returns_false()
        {
            //Arrange
            PrivateObject privateObject = new PrivateObject(_pdfDocument);
            string value = "xrechnung.xml";

            //Act
            var result = privateObject.Invoke("IsZugferd", value);

            //Assert
            Assert.AreEqual(false, result);
        }

        /// <summary>
        /// ParseDate turns PDF date strings into DateTime; an empty string yields default(DateTime)
        /// instead of throwing.
        /// </summary>
        [TestMethod]
        public void ParseDate_DateString_IsEmpty()
        {
            //Arrange
            PrivateType privateType = new PrivateType(typeof(PdfDocument));

            //Act
            var result = privateType.InvokeStatic("ParseDate",  "");

            //Assert
            Assert.AreEqual(default(DateTime), result);
        }

        /// <summary>
        /// Null is wrapped in an object array so reflection passes one null argument; the result is
        /// again default(DateTime).
        /// </summary>
        [TestMethod]
        public void ParseDate_DateString_IsNull()
        {
            //Arrange
            PrivateType privateType = new PrivateType(typeof(PdfDocument));

            //Act
            var result = privateType.InvokeStatic("ParseDate", new object[] { null });

            //Assert
            Assert.AreEqual(default(DateTime), result);
        }

        /// <summary>
        /// A full PDF date string in the "D:YYYYMMDDHHmmSS+HH'mm'" form.
        /// </summary>
        [TestMethod]
        public void ParseDate_DateString_Valid()
        {
            //Arrange
            PrivateType privateType = new PrivateType(typeof(PdfDocument));
            // The expected value keeps the clock fields as written: "D:20130404153059+02'00'"
            // becomes 4 April 2013, 15:30:59, with the +02'00' offset not applied.
            var dateTimeMatch = new DateTime(2013, 4, 4, 15, 30, 59);

            //Act
            var result = privateType.InvokeStatic("ParseDate", "D:20130404153059+02'00'");

            //Assert
            Assert.AreEqual(dateTimeMatch, result);
        }

        /// <summary>
        /// GetAnnotationRect reads an annotation's rectangle and mirrors its Y against the page
        /// height, keeping X, width and height.
        /// </summary>
        [TestMethod]
        public void GetAnnotationRect()
        {
            //Arrange
            Rect rect = new Rect(5, 10, 25, 50);
            // Any annotation index returns the same rectangle, so the test checks the
            // transformation rather than the lookup.
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationRect(It.IsAny<int>()))
                .Returns(rect);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageHeight())
                .Returns(500);
            PrivateObject privateObject = new PrivateObject(_pdfDocument);

            //Act
            var result = (Rect)privateObject.Invoke("GetAnnotationRect", 1);

            _iGdPicturePdfWrapperMock.Verify(x=> x.GetAnnotationRect(1), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x=> x.GetPageHeight(), Times.Once);
            Assert.AreEqual(rect.Left, result.Left);
            // Worked example: Y 10 on a 500-unit-high page becomes 490, while Left 5, Width 25 and
            // Height 50 stay as they were.
            Assert.AreEqual(500 - rect.Y, result.Y);
            Assert.AreEqual(rect.Width, result.Width);
            Assert.AreEqual(rect.Height, result.Height);
        }

        /// <summary>
        /// GetSize builds a Size from the wrapper's current page width and height, each read
        /// exactly once.
        /// </summary>
        [TestMethod]
        public void GetSize()
        {
            //Arrange
            Size pageSize = new Size(300, 500);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageHeight())
                .Returns(500);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageWidth())
                .Returns(300);
            PrivateObject privateObject = new PrivateObject(_pdfDocument);

            //Act
            var result = (Size)privateObject.Invoke("GetSize");

            // Width and height are fetched separately; swapping the two in PdfDocument would fail
            // the value asserts below.
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageWidth(), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageHeight(), Times.Once);
            Assert.AreEqual(pageSize.Height, result.Height);
            Assert.AreEqual(pageSize.Width, result.Width);
        }

        /// <summary>
        /// PrintFit prints the whole document fitted to the page using the given printer settings.
        /// </summary>
        [TestMethod]
        public void PrintFit_Methods_Called()
        {
            //Arrange
            PrinterSettings printerSettings = new PrinterSettings();
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageCount())
                .Returns(1);

            //Act
            var result = _pdfDocument.PrintFit(printerSettings);

            _iGdPicturePdfWrapperMock.Verify(x => x.PrintSetPrinterSettings(printerSettings), Times.Once);
            // With a page count of 1 the range is 1 to 1, so the print range runs from page 1 to
            // the page count, one-based.
            _iGdPicturePdfWrapperMock.Verify(x => x.PrintSetFromToPage(1, 1), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.PrintFit(), Times.Once);
            Assert.AreEqual(_pdfDocument, result);
        }

        /// <summary>
        /// GetAttachments enumerates every embedded file, reading name, content, modification date
        /// and description once per file.
        /// </summary>
        [TestMethod]
        public void GetAttachments_NoError()
        {
            //Arrange
            Byte[][] contentArray = { new byte[10], new byte[15], new byte[20], new byte[25], new byte[30], new byte[35] };
            // Date strings cover full PDF dates plus short forms: with or without the "D:" prefix,
            // year only, and year-month-day.
            string[] dateString = { "D:20130404153059+02'00'", "D:20160804153059+02'00'", "D:20121104153059+02'00'", "D:2018", "2018", "20181130" };
            _iGdPicturePdfWrapperMock.Setup(x => x.GetEmbeddedFileCount())
                .Returns(6);
            // The name is built from the index passed in, so the "0.exe" to "5.exe" results show
            // that embedded files are addressed by zero-based index.
            _iGdPicturePdfWrapperMock.Setup(x => x.GetEmbeddedFileName(It.IsAny<int>()))
                .Returns((int param) => { return param.ToString() + ".exe"; });
            // SetupSequence returns the arrays in call order, so each result's content length
            // shows the order in which files were extracted.
            _iGdPicturePdfWrapperMock.SetupSequence(x => x.ExtractEmbeddedFile(It.IsAny<int>()))
                .Returns(contentArray[0])
                .Returns(contentArray[1])
                .Returns(contentArray[2])
                .Returns(contentArray[3])
                .Returns(contentArray[4])
                .Returns(contentArray[5]);
            // Dates are also handed out in call order, matched to attachments 0 to 5 in the
            // asserts.
            _iGdPicturePdfWrapperMock.SetupSequence(x => x.GetEmbeddedFileModificationDate(It.IsAny<int>()))
                .Returns(dateString[0])
                .Returns(dateString[1])
                .Returns(dateString[2])
                .Returns(dateString[3])
                .Returns(dateString[4])
                .Returns(dateString[5]);
            // Descriptions come from the index as well, so "0 File Description." confirms the
            // first attachment was read with index 0.
            _iGdPicturePdfWrapperMock.Setup(x => x.GetEmbeddedFileDescription(It.IsAny<int>()))
                .Returns((int param) => { return param.ToString() + " File Description."; });

            //Act
            var result = _pdfDocument.GetAttachments().ToList();

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.GetEmbeddedFileCount(), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetEmbeddedFileName(It.IsAny<int>()), Times.Exactly(6));
            _iGdPicturePdfWrapperMock.Verify(x => x.ExtractEmbeddedFile(It.IsAny<int>()), Times.Exactly(6));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetEmbeddedFileModificationDate(It.IsAny<int>()), Times.Exactly(6));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetEmbeddedFileDescription(It.IsAny<int>()), Times.Exactly(6));
            Assert.AreEqual(6, result.Count, "FileCount and Attachment Count are not equal!");
            Assert.AreEqual("0.exe", result[0].Result.Filename, "Attachment Result Filename 0 is wrong!");
            Assert.AreEqual("1.exe", result[1].Result.Filename, "Attachment Result Filename 1 is wrong!");
            Assert.AreEqual("2.exe", result[2].Result.Filename, "Attachment Result Filename 2 is wrong!");
            Assert.AreEqual("3.exe", result[3].Result.Filename, "Attachment Result Filename 3 is wrong!");
            Assert.AreEqual("4.exe", result[4].Result.Filename, "Attachment Result Filename 4 is wrong!");
            Assert.AreEqual("5.exe", result[5].Result.Filename, "Attachment Result Filename 5 is wrong!");
            Assert.AreEqual(contentArray[0].Length, result[0].Result.FileContent.Length, "FileContent 0 size and Attachment FileContent 0 size are not equal!");
            Assert.AreEqual(contentArray[1].Length, result[1].Result.FileContent.Length, "FileContent 1 size and Attachment FileContent 1 size are not equal!");
            Assert.AreEqual(contentArray[2].Length, result[2].Result.FileContent.Length, "FileContent 2 size and Attachment FileContent 2 size are not equal!");
            Assert.AreEqual(contentArray[3].Length, result[3].Result.FileContent.Length, "FileContent 3 size and Attachment FileContent 3 size are not equal!");
            Assert.AreEqual(contentArray[4].Length, result[4].Result.FileContent.Length, "FileContent 4 size and Attachment FileContent 4 size are not equal!");
            Assert.AreEqual(contentArray[5].Length, result[5].Result.FileContent.Length, "FileContent 5 size and Attachment FileContent 5 size are not equal!");
            Assert.AreEqual(new DateTime(2013, 4, 4, 15, 30, 59), result[0].Result.ModificationDate, "Attachment 0 has wrong modification date.");
            Assert.AreEqual(new DateTime(2016, 8, 4, 15, 30, 59), result[1].Result.ModificationDate, "Attachment 1 has wrong modification date.");
            Assert.AreEqual(new DateTime(2012, 11, 4, 15, 30, 59), result[2].Result.ModificationDate, "Attachment 2 has wrong modification date.");
            // "D:2018" parses to 1 January 2018: missing month and day default to 1.
            Assert.AreEqual(new DateTime(2018, 1, 1), result[3].Result.ModificationDate, "Attachment 3 has wrong modification date.");
            // "2018" without the "D:" prefix gives the same date, so the prefix is optional.
            Assert.AreEqual(new DateTime(2018, 1, 1), result[4].Result.ModificationDate, "Attachment 4 has wrong modification date.");
            // "20181130" gives 30 November 2018 at midnight, as the time part is absent.
            Assert.AreEqual(new DateTime(2018, 11, 30), result[5].Result.ModificationDate, "Attachment 5 has wrong modification date.");
            Assert.AreEqual("0 File Description.", result[0].Result.Description, "Attachment 0 has a wrong file description");
            Assert.AreEqual("1 File Description.", result[1].Result.Description, "Attachment 1 has a wrong file description");
            Assert.AreEqual("2 File Description.", result[2].Result.Description, "Attachment 2 has a wrong file description");
            Assert.AreEqual("3 File Description.", result[3].Result.Description, "Attachment 3 has a wrong file description");
            Assert.AreEqual("4 File Description.", result[4].Result.Description, "Attachment 4 has a wrong file description");
            Assert.AreEqual("5 File Description.", result[5].Result.Description, "Attachment 5 has a wrong file description");
            // None of the ".exe" names match a ZUGFeRD file name, so every IsZugferd flag is
            // false.
            Assert.AreEqual(false, result[0].Result.IsZugferd, "Attachment File 0 is no Zugferd!");
            Assert.AreEqual(false, result[1].Result.IsZugferd, "Attachment File 1 is no Zugferd!");
            Assert.AreEqual(false, result[2].Result.IsZugferd, "Attachment File 2 is no Zugferd!");
            Assert.AreEqual(false, result[3].Result.IsZugferd, "Attachment File 3 is no Zugferd!");
            Assert.AreEqual(false, result[4].Result.IsZugferd, "Attachment File 4 is no Zugferd!");
            Assert.AreEqual(false, result[5].Result.IsZugferd, "Attachment File 5 is no Zugferd!");
        }

        /// <summary>
        /// A null result from ExtractEmbeddedFile does not abort enumeration; that attachment comes
        /// back carrying an error instead of a result.
        /// </summary>
        [TestMethod]
        public void GetAttachments_AttachmentResult_With_Error()
        {
            //Arrange
            byte[] nullContent = null;
            _iGdPicturePdfWrapperMock.Setup(x => x.GetEmbeddedFileCount())
                .Returns(1);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetEmbeddedFileName(It.IsAny<int>()))
                .Returns((int param) => { return param.ToString() + ".exe"; });
            _iGdPicturePdfWrapperMock.Setup(x => x.ExtractEmbeddedFile(It.IsAny<int>()))
                .Returns(nullContent);

            //Act
            var result = _pdfDocument.GetAttachments().ToList();

            //Assert
            Assert.AreEqual(1, result.Count, "Attachments Count should be one!");
            // The error text is fixed; date and description are never set up here, which the loose
            // mock tolerates.
            Assert.AreEqual("File content cannot be extracted", result[0].Error, "Error Message is wrong!");
        }

        /// <summary>
        /// A count of zero yields an empty sequence, with no per-file calls.
        /// </summary>
        [TestMethod]
        public void GetAttachments_NoAttachments()
        {
            //Arrange
            _iGdPicturePdfWrapperMock.Setup(x => x.GetEmbeddedFileCount())
                .Returns(0);

            //Act
            var result = _pdfDocument.GetAttachments().ToList();

            //Assert
            Assert.AreEqual(0, result.Count, "Attachments should be empty!");
        }

        /// <summary>
        /// One attachment whose name matches the ZUGFeRD pattern, so its flag must be set.
        /// </summary>
        [TestMethod]
        public void GetAttachments_Attachment_with_Zugferd()
        {
            //Arrange
            Byte[][] contentArray = { new byte[10] };
            string[] dateString = { "D:20130404153059+02'00'" };
            _iGdPicturePdfWrapperMock.Setup(x => x.GetEmbeddedFileCount())
                .Returns(1);
            // A fixed name regardless of index; the description still uses the index, which is 0.
            _iGdPicturePdfWrapperMock.Setup(x => x.GetEmbeddedFileName(It.IsAny<int>()))
                .Returns("ZUGFeRD-invoice.xml");
            _iGdPicturePdfWrapperMock.Setup(x => x.ExtractEmbeddedFile(It.IsAny<int>()))
                .Returns(contentArray[0]);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetEmbeddedFileModificationDate(It.IsAny<int>()))
                .Returns(dateString[0]);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetEmbeddedFileDescription(It.IsAny<int>()))
                .Returns((int param) => { return param.ToString() + " File Description."; });

            //Act
            var result = _pdfDocument.GetAttachments().ToList();

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.GetEmbeddedFileCount(), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetEmbeddedFileName(It.IsAny<int>()), Times.Exactly(1));
            _iGdPicturePdfWrapperMock.Verify(x => x.ExtractEmbeddedFile(It.IsAny<int>()), Times.Exactly(1));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetEmbeddedFileModificationDate(It.IsAny<int>()), Times.Exactly(1));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetEmbeddedFileDescription(It.IsAny<int>()), Times.Exactly(1));
            Assert.AreEqual(1, result.Count, "FileCount and Attachment Count are not equal!");
            Assert.AreEqual("ZUGFeRD-invoice.xml", result[0].Result.Filename, "Attachment Result Filename 0 is wrong!");
            Assert.AreEqual(contentArray[0].Length, result[0].Result.FileContent.Length, "FileContent 0 size and Attachment FileContent 0 size are not equal!");
            Assert.AreEqual(new DateTime(2013, 4, 4, 15, 30, 59), result[0].Result.ModificationDate, "Attachment 0 has wrong modification date.");
            Assert.AreEqual("0 File Description.", result[0].Result.Description, "Attachment 0 has a wrong file description");
            // The flag on the attachment result comes from the same name check that IsZugferd
            // performs.
            Assert.AreEqual(true, result[0].Result.IsZugferd, "Attachment File is Zugferd!");
        }

        /// <summary>
        /// Two annotations whose rectangles fit inside a 600 by 600 page must both be returned.
        /// </summary>
        [TestMethod]
        public void GetAnnotations_RectangleWithinSize()
        {
            //Arrange
            Color color = Color.Blue;
            Rect rect = new Rect(1,1,1,1);
            // GetAnnotations loops over this count, reading contents and subtype for every
            // annotation.
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationCount())
                .Returns(2);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationContents(It.IsAny<int>()))
                .Returns((int param) => { return param.ToString() + ". Annotation Content."; });
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationSubType(It.IsAny<int>()))
                .Returns((int param) => { return param.ToString() + ". Annotation Subtype."; });
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationTitle(It.IsAny<int>()))
                .Returns((int param) => { return param.ToString() + ". Annotation Title."; });
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationColor(It.IsAny<int>()))
                .Returns(color);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationRect(It.IsAny<int>()))
                .Returns(rect);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageHeight())
                .Returns(600);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageWidth())
                .Returns(600);

            //Act
            var result = _pdfDocument.GetAnnotations().ToList();

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationCount(), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationContents(It.IsAny<int>()), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationSubType(It.IsAny<int>()), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationTitle(It.IsAny<int>()), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationColor(It.IsAny<int>()), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationRect(It.IsAny<int>()), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageWidth(), Times.Exactly(2));
            // Per annotation there is one width read and two height reads: one height read for
            // mirroring the rectangle in GetAnnotationRect and one width and one height for the
            // page-size comparison.
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageHeight(), Times.Exactly(4));
            Assert.AreEqual(2, result.Count, "Annotation Count should be 2!");
        }

        /// <summary>
        /// Two annotations, where only the first rectangle ends up inside the page after mirroring.
        /// </summary>
        [TestMethod]
        public void GetAnnotations_OneofTwo_RectangleWithinSize()
        {
            //Arrange
            Color color = Color.Blue;
            Rect firstRect = new Rect(1, 1, 1, 1);
            // On a 600-high page this rectangle mirrors to Y 595 and, being 10 high, would reach
            // 605; the first one mirrors to Y 599 and ends exactly at 600.
            Rect secondRect = new Rect(5, 5, 10, 10);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationCount())
                .Returns(2);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationContents(It.IsAny<int>()))
                .Returns((int param) => { return param.ToString() + ". Annotation Content."; });
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationSubType(It.IsAny<int>()))
                .Returns((int param) => { return param.ToString() + ". Annotation Subtype."; });
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationTitle(It.IsAny<int>()))
                .Returns((int param) => { return param.ToString() + ". Annotation Title."; });
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationColor(It.IsAny<int>()))
                .Returns(color);
            _iGdPicturePdfWrapperMock.SetupSequence(x => x.GetAnnotationRect(It.IsAny<int>()))
                .Returns(firstRect)
                .Returns(secondRect);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageHeight())
                .Returns(600);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageWidth())
                .Returns(600);

            //Act
            var result = _pdfDocument.GetAnnotations().ToList();

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationCount(), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationContents(It.IsAny<int>()), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationSubType(It.IsAny<int>()), Times.Exactly(2));
            // Title and color are read only for the annotation that is kept, so the rectangle
            // check comes before them and a rejected annotation skips those reads.
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationTitle(It.IsAny<int>()), Times.Exactly(1));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationColor(It.IsAny<int>()), Times.Exactly(1));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationRect(It.IsAny<int>()), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageWidth(), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageHeight(), Times.Exactly(4));
            // The failure message says 2, but the asserted count is 1.
            Assert.AreEqual(1, result.Count, "Annotation Count should be 2!");
        }

        /// <summary>
        /// Annotations with empty or null contents are dropped.
        /// </summary>
        [TestMethod]
        public void GetAnnotations_AnnotationContent_IsEmptyOrNull()
        {
            //Arrange
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationCount())
                .Returns(2);
            // The first annotation returns an empty string and the second null, covering both
            // cases in one run.
            _iGdPicturePdfWrapperMock.SetupSequence(x => x.GetAnnotationContents(It.IsAny<int>()))
                .Returns(string.Empty)
                .Returns((string)null);

            //Act
            var result = _pdfDocument.GetAnnotations().ToList();

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationCount(), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationContents(It.IsAny<int>()), Times.Exactly(2));
            // Subtype is still read for both annotations even though their contents are empty; the
            // subtype is unset here, so the mock returns null.
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationSubType(It.IsAny<int>()), Times.Exactly(2));
            Assert.AreEqual(0, result.Count, "Annotations List should be empty!");
        }

        /// <summary>
        /// Subtype "FreeText" does not rescue an annotation whose contents are empty or null; the
        /// result stays empty.
        /// </summary>
        [TestMethod]
        public void GetAnnotations_Subtype_EqualsFreeText()
        {
            //Arrange
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationCount())
                .Returns(2);
            _iGdPicturePdfWrapperMock.SetupSequence(x => x.GetAnnotationContents(It.IsAny<int>()))
                .Returns(string.Empty)
                .Returns((string)null);
            // Every annotation reports "FreeText" here, so a subtype-based exception would surface
            // as a non-empty result.
            _iGdPicturePdfWrapperMock.Setup(x => x.GetAnnotationSubType(It.IsAny<int>()))
                .Returns("FreeText");

            //Act
            var result = _pdfDocument.GetAnnotations().ToList();

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationCount(), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationContents(It.IsAny<int>()), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetAnnotationSubType(It.IsAny<int>()), Times.Exactly(2));
            Assert.AreEqual(0, result.Count, "Annotations List should be empty!");
        }

        /// <summary>
        /// Rendering a page with a zero target size uses the requested DPI unchanged and still
        /// returns a TIFF document.
        /// </summary>
        [TestMethod]
        public void GetTiffDocumentFromPage_newSize()
        {
            //Arrange
            Size size = new Size(0, 0);
            // The rendered image is itself a mock; the test checks only that a non-null document
            // is built around it.
            var newiGdPictureImagingWrapper = new Mock<IGdPictureImagingWrapper>();
            _iGdPicturePdfWrapperMock.Setup(x => x.RenderPageToGdPictureImage(72))
                .Returns(newiGdPictureImagingWrapper.Object);

            //Act
            var result = _pdfDocument.GeTiffDocumentFromPage(1, 72, size);

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.SelectPage(1), Times.Once);
            // The page is selected before rendering, and rendering happens at the caller's 72 DPI
            // because no resizing applies.
            _iGdPicturePdfWrapperMock.Verify(x => x.RenderPageToGdPictureImage(72), Times.Once);
            Assert.IsNotNull(result, "TiffDocument should not be null!");
        }

        /// <summary>
        /// Size.Empty, which in WPF has negative-infinity width and height, follows the same path
        /// as a zero size: render at 72 DPI.
        /// </summary>
        [TestMethod]
        public void GetTiffDocumentFromPage_SizeEmpty()
        {
            //Arrange
            Size size = Size.Empty;
            var newiGdPictureImagingWrapper = new Mock<IGdPictureImagingWrapper>();
            _iGdPicturePdfWrapperMock.Setup(x => x.RenderPageToGdPictureImage(72))
                .Returns(newiGdPictureImagingWrapper.Object);

            //Act
            var result = _pdfDocument.GeTiffDocumentFromPage(1, 72, size);

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.SelectPage(1), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.RenderPageToGdPictureImage(72), Times.Once);
            Assert.IsNotNull(result, "TiffDocument should not be null!");
        }

        /// <summary>
        /// Unrotated page rendered for an 800 by 600 target on a page 600 units wide; the DPI is
        /// adjusted from the requested 72.
        /// </summary>
        [TestMethod]
        public void GetTiffDocumentFromPage_SizeNotEmpty_PageNotRotated_TargetDpi_SmallerThan_Threshold()
        {
            //Arrange
            Size size = new Size(800, 600);
            var newiGdPictureImagingWrapper = new Mock<IGdPictureImagingWrapper>();
            // The expected 96 equals 72 × 800 / 600, the requested DPI scaled by target width over
            // page width.
            _iGdPicturePdfWrapperMock.Setup(x => x.RenderPageToGdPictureImage(96))
                .Returns(newiGdPictureImagingWrapper.Object);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageRotation())
                .Returns(0);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageWidth())
                .Returns(600);

            //Act
            var result = _pdfDocument.GeTiffDocumentFromPage(1, 72, size);

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.SelectPage(1), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.RenderPageToGdPictureImage(96), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageRotation(), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageWidth(), Times.Once);
            // An unrotated page uses only its width for the DPI calculation, so the height is
            // never read.
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageHeight(), Times.Never);
            Assert.IsNotNull(result, "TiffDocument should not be null!");
        }

        /// <summary>
        /// A large 3840 by 2160 target on the same 600-wide page: 72 × 3840 / 600 would be 460.8,
        /// and the test expects rendering at 300.
        /// </summary>
        [TestMethod]
        public void GetTiffDocumentFromPage_SizeNotEmpty_PageNotRotated_TargetDpi_GreaterThan_Threshold()
        {
            //Arrange
            Size size = new Size(3840, 2160);
            var newiGdPictureImagingWrapper = new Mock<IGdPictureImagingWrapper>();
            // Only the 300 DPI call is set up; the verify below confirms that is exactly the DPI
            // requested.
            _iGdPicturePdfWrapperMock.Setup(x => x.RenderPageToGdPictureImage(300))
                .Returns(newiGdPictureImagingWrapper.Object);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageRotation())
                .Returns(0);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageWidth())
                .Returns(600);

            //Act
            var result = _pdfDocument.GeTiffDocumentFromPage(1, 72, size);

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.SelectPage(1), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.RenderPageToGdPictureImage(300), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageRotation(), Times.Exactly(2));
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageWidth(), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageHeight(), Times.Never);
            Assert.IsNotNull(result, "TiffDocument should not be null!");
        }

        /// <summary>
        /// A page rotated by 90 degrees lies sideways, so its height stands in for the width in the
        /// comparison with the target size.
        /// </summary>
        [TestMethod]
        public void GetTiffDocumentFromPage_SizeNotEmpty_PageRotated_90Degree()
        {
            //Arrange
            Size size = new Size(800, 600);
            var newiGdPictureImagingWrapper = new Mock<IGdPictureImagingWrapper>();
            _iGdPicturePdfWrapperMock.Setup(x => x.RenderPageToGdPictureImage(300))
                .Returns(newiGdPictureImagingWrapper.Object);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageRotation())
                .Returns(90);
            // Page height 600 against target width 800 gives the same ratio as the unrotated case,
            // and the verify below expects 96 DPI.
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageHeight())
                .Returns(600);

            //Act
            var result = _pdfDocument.GeTiffDocumentFromPage(1, 72, size);

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.SelectPage(1), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.RenderPageToGdPictureImage(96), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageRotation(), Times.Exactly(2));
            // For a rotated page the width is never read; only the height is used.
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageWidth(), Times.Never);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageHeight(), Times.Once);
            Assert.IsNotNull(result, "TiffDocument should not be null!");
        }

        /// <summary>
        /// A 270-degree rotation is also sideways and takes the height-based path, again expecting
        /// a render at 96 DPI.
        /// </summary>
        [TestMethod]
        public void GetTiffDocumentFromPage_SizeNotEmpty_PageRotated_270Degree()
        {
            //Arrange
            Size size = new Size(800, 600);
            var newiGdPictureImagingWrapper = new Mock<IGdPictureImagingWrapper>();
            _iGdPicturePdfWrapperMock.Setup(x => x.RenderPageToGdPictureImage(300))
                .Returns(newiGdPictureImagingWrapper.Object);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageRotation())
                .Returns(270);
            _iGdPicturePdfWrapperMock.Setup(x => x.GetPageHeight())
                .Returns(600);

            //Act
            var result = _pdfDocument.GeTiffDocumentFromPage(1, 72, size);

            //Assert
            _iGdPicturePdfWrapperMock.Verify(x => x.SelectPage(1), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.RenderPageToGdPictureImage(96), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageRotation(), Times.Once);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageWidth(), Times.Never);
            _iGdPicturePdfWrapperMock.Verify(x => x.GetPageHeight(), Times.Once);
            Assert.IsNotNull(result, "TiffDocument should not be null!");
        }

        #endregion
    }
}
