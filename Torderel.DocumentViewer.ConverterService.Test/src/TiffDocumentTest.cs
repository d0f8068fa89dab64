/*
 * Unit-tests TiffDocument directly, without story actions, by giving it a mocked imaging wrapper
 * and a counting factory for the PDF wrapper. The tests fix how it delegates to the imaging
 * wrapper. Page 1 needs no page switch, while other pages select the TIFF page. The page count
 * first asks whether the image is multipage before reading a count. Bytes and disposal pass
 * straight to the imaging wrapper, and a single-page save to PDF uses the imaging wrapper alone.
 */
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.ConverterService.Documents;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using System;

namespace Torderel.DocumentViewer.ConverterService.Test
{
    [TestClass]
    public class TiffDocumentTest
    {
        private Mock<IGdPictureImagingWrapper> _iGdPictureImagingWrapperMock;
        private Mock<IGdPicturePdfWrapper> _iGdPicturePdfWrapperMock;
        /// <summary>
        /// Passed to TiffDocument as a factory rather than an instance, so the tests can count how
        /// often a PDF wrapper is actually requested.
        /// </summary>
        private Func<IGdPicturePdfWrapper> _iGdPicturePdfWrapperFactory;
        private TiffDocument _tiffDocument;
        private int _factoryCalledCounter;

        [TestInitialize]
        public void Setup()
        {
            _iGdPictureImagingWrapperMock = new Mock<IGdPictureImagingWrapper>();
            _iGdPicturePdfWrapperMock = new Mock<IGdPicturePdfWrapper>();
            _iGdPicturePdfWrapperFactory = () =>
            {
                _factoryCalledCounter++;
                return _iGdPicturePdfWrapperMock.Object;
            };

            // Construction alone never calls the factory, which the single-page PDF test relies on
            // when it expects a count of zero.
            _tiffDocument = new TiffDocument(_iGdPictureImagingWrapperMock.Object, _iGdPicturePdfWrapperFactory);
        }

        [TestCleanup]
        public void TearDown()
        {
            // Resets the factory counter so that a count left by one test cannot be seen by
            // another.
            _factoryCalledCounter = 0;
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SelectPage_pageNumber_GreaterThan_One()
        {
            var tiffPage = _tiffDocument.SelectPage(2);

            _iGdPictureImagingWrapperMock.Verify(x => x.SelectTiffPage(2), Times.Once);
            Assert.IsNotNull(tiffPage, "TiffPage must not be null!");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SelectPage_pageNumber_One()
        {
            var tiffPage = _tiffDocument.SelectPage(1);

            // Page 1 is treated as already selected, so SelectTiffPage must not be called, yet a
            // page object is still returned.
            _iGdPictureImagingWrapperMock.Verify(x => x.SelectTiffPage(1), Times.Never);
            Assert.IsNotNull(tiffPage, "TiffPage must not be null!");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetTiffBytes_MethodCalled()
        {
            var bytes = new byte[10];

            _iGdPictureImagingWrapperMock.Setup(x => x.GetTiffBytes())
                .Returns(bytes);


            var tiffBytes = _tiffDocument.GetTiffBytes();

            _iGdPictureImagingWrapperMock.Verify(x => x.GetTiffBytes(), Times.Once);
            // Arrays do not override Equals, so AreEqual compares references here and proves that
            // the exact array from the wrapper is returned, not a copy.
            Assert.AreEqual(bytes, tiffBytes);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetPageCount_MultipageTiff()
        {
            _iGdPictureImagingWrapperMock.Setup(x => x.IsMultipageTiff())
                .Returns(true);
            _iGdPictureImagingWrapperMock.Setup(x => x.TiffGetPageCount())
                .Returns(2);

            var result = _tiffDocument.GetPageCount();

            _iGdPictureImagingWrapperMock.Verify(x => x.IsMultipageTiff(), Times.Once);
            _iGdPictureImagingWrapperMock.Verify(x => x.TiffGetPageCount(), Times.Once);
            // For a multipage image the count comes from the wrapper, here 2.
            Assert.AreEqual(2, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetPageCount_SinglePageTiff()
        {
            _iGdPictureImagingWrapperMock.Setup(x => x.IsMultipageTiff())
                .Returns(false);

            var result = _tiffDocument.GetPageCount();

            _iGdPictureImagingWrapperMock.Verify(x => x.IsMultipageTiff(), Times.Once);
            _iGdPictureImagingWrapperMock.Verify(x => x.TiffGetPageCount(), Times.Never);
            // When the image is not multipage, the count is fixed at 1 and TiffGetPageCount is
            // skipped.
            Assert.AreEqual(1, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Dispose_MethodCalled()
        {
            _tiffDocument.Dispose();

            _iGdPictureImagingWrapperMock.Verify(x => x.Dispose(), Times.Once);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SaveToPdf_SinglePage()
        {
            _iGdPictureImagingWrapperMock.Setup(x => x.IsMultipageTiff())
                .Returns(false);

            var tiffDocument = _tiffDocument.SaveToPdf(0, 2, "test file");

            _iGdPictureImagingWrapperMock.Verify(x => x.IsMultipageTiff(), Times.Once);
            _iGdPictureImagingWrapperMock.Verify(x => x.SaveAsPdf("test file"), Times.Once);

            // A single-page save writes through SaveAsPdf with the given file name, returns the
            // same document instance and never asks the factory for a PDF wrapper.
            Assert.AreEqual(_tiffDocument, tiffDocument);
            Assert.AreEqual(0, _factoryCalledCounter);
        }
    }
}
