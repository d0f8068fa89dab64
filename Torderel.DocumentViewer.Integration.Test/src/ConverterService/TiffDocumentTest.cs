/*
 * Checks that TiffDocument copies a range of pages from a multi-page TIFF into one PDF and saves
 * it, using a mocked imaging wrapper and a factory that hands out a mocked PDF wrapper. Setup
 * wraps the factory in a lambda that counts its calls, so each test can assert that one save
 * builds exactly one PDF wrapper. The tests then verify how often pages are selected, added and
 * saved for a given page range.
 */
using System;

using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.ConverterService.Documents;

using Microsoft.VisualStudio.TestTools.UnitTesting;

using Moq;

namespace Torderel.DocumentViewer.Integration.Test.ConverterService
{
  [TestClass]
  public class TiffDocumentTest
  {
    private Mock<IGdPictureImagingWrapper> _iGdPictureImagingWrapperMock;
    private Mock<IGdPicturePdfWrapper> _iGdPicturePdfWrapperMock;
    /// <summary>
    /// Counts its calls in _factoryCalledCounter and always returns the same PDF mock, so
    /// verifications on that mock see every call the document makes through the wrapper.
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

      _tiffDocument = new TiffDocument(_iGdPictureImagingWrapperMock.Object, _iGdPicturePdfWrapperFactory);
    }

    [TestCleanup]
    public void TearDown()
    {
      // Resets the call count so that no test sees a count left over from another one.
      _factoryCalledCounter = 0;
    }
    
    [TestMethod]
    public void SaveToPdf_MultiPage()
    {
      var page = new Mock<IGdPictureImagingWrapper>();
      _iGdPictureImagingWrapperMock.Setup(x => x.IsMultipageTiff()).Returns(true);
      // Every page selection returns the same page mock, so the AddImageFromGdPictureImage
      // verification against page.Object counts all added pages.
      _iGdPictureImagingWrapperMock.Setup(x => x.SelectTiffPage(It.IsAny<int>())).Returns(page.Object);

      // From 0 to 2 the test expects two selected pages, that is toPageNumber minus fromPageNumber
      // pages.
      var fromPageNumber = 0;
      var toPageNumber = 2;

      var newTiffDocument = _tiffDocument.SaveToPdf(fromPageNumber, toPageNumber, "test file");

      _iGdPictureImagingWrapperMock.Verify(x => x.IsMultipageTiff(), Times.Once);
      _iGdPictureImagingWrapperMock.Verify(x => x.SelectTiffPage(It.IsAny<int>()), Times.Exactly(2));
      _iGdPicturePdfWrapperMock.Verify(x => x.AddImageFromGdPictureImage(page.Object), Times.Exactly(2));
      _iGdPicturePdfWrapperMock.Verify(x => x.SaveToFile(@"test file"), Times.Once);
      // SaveToPdf is expected to return the same instance it was called on, not a new document.
      Assert.AreEqual(_tiffDocument, newTiffDocument);
      Assert.AreEqual(1, _factoryCalledCounter);
    }

    [TestMethod]
    public void SaveToPdf_MultiPage_Length_Zero()
    {
      var page = new Mock<IGdPictureImagingWrapper>();
      _iGdPictureImagingWrapperMock.Setup(x => x.IsMultipageTiff()).Returns(true);
      _iGdPictureImagingWrapperMock.Setup(x => x.SelectTiffPage(It.IsAny<int>())).Returns(page.Object);
      // With from 1 and to 0 the range is negative, so no page may be selected or added.
      var fromPageNumber = 1;
      var toPageNumber = 0;

      var newTiffDocument = _tiffDocument.SaveToPdf(fromPageNumber, toPageNumber, "test file");

      _iGdPictureImagingWrapperMock.Verify(x => x.IsMultipageTiff(), Times.Once);
      _iGdPictureImagingWrapperMock.Verify(x => x.SelectTiffPage(It.IsAny<int>()), Times.Never);
      _iGdPicturePdfWrapperMock.Verify(x => x.AddImageFromGdPictureImage(page.Object), Times.Never);
      // Even with no pages, the PDF is still expected to be created once and saved once.
      _iGdPicturePdfWrapperMock.Verify(x => x.SaveToFile(@"test file"), Times.Once);
      Assert.AreEqual(_tiffDocument, newTiffDocument);
      Assert.AreEqual(1, _factoryCalledCounter);
    }
  }
}
