/*
 * The rest of OfficeConverterStoryActions: the Given step that builds the converter under test
 * from mocks (TIFF converter, office adapter, Aspose licence as AsposeLicence.Instance) with
 * counting caches that call their factories, and the check on the adapter's SaveToTiffFile.
 */
using Moq;
using Torderel.DocumentViewer.ConverterService.Converter;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.ConverterService.Test.StoryActions
{
    public partial class OfficeConverterStoryActions
    {
        public OfficeConverterStoryActions Given_A_OfficeConverter()
        {
            _mockedConverter = new Mock<TiffConverter>();
            _mockedOfficeConverterAdapter = new Mock<IOfficeConverterAdapter>();
            _mockedAsposeLicence = new Mock<IAsposeLicence>();
            AsposeLicence.Instance = _mockedAsposeLicence.Object;
            _converterFactory = ConverterFactory;
            _mockFilepathGenerator = _mockFilepathGenerator ?? (extension => "OfficeConverterTest" + extension);
            _mockedConvertedFileCache = ConvertedFileCacheGetOrAdd;
            _mockedPageCountCache = PageCountCacheGetOrAdd;
            _officeConverter = new OfficeConverterWithCacheForImageConversion(_converterFactory, _mockedConvertedFileCache, _mockedPageCountCache, _mockedConverter.Object, _mockFilepathGenerator);
            return this;
        }

        public OfficeConverterStoryActions Then_SaveToTiffFile_Of_OfficeConverterAdapter_Was_Called_Times(int expectedCallCount)
        {
            _mockedOfficeConverterAdapter.Verify(moca => moca.SaveToTiffFile(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<int>()), Times.Exactly(expectedCallCount));
            return this;
        }
    }
}
