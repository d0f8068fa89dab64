/*
 * Test steps that build an OfficeConverterWithCacheForImageConversion from fake caches, a mocked
 * TIFF converter and a file path generator, run one conversion or page count request, then check
 * call counts. Given steps store fakes in fields and rebuild the converter, When steps call it,
 * and Then steps compare the counters or Moq's recorded calls with expected numbers. The counters
 * are instance fields that are only ever incremented, so each check sees every call made since the
 * object was created.
 */
using System;
using Torderel.DocumentViewer.ConverterService.Converter;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Torderel.DocumentViewer.Utils;
using Moq;
using Moq.Protected;
using Assert = Microsoft.VisualStudio.TestTools.UnitTesting.Assert;


namespace Torderel.DocumentViewer.ConverterService.Test.StoryActions
{
    public partial class OfficeConverterStoryActions : StoryActionBase
    {
        private OfficeConverterWithCacheForImageConversion _officeConverter;
        private ConvertParameter _givenConvertParameter;
        private PageParameter _givenPageParameter;
        private Mock<TiffConverter> _mockedConverter;
        private Mock<IOfficeConverterAdapter> _mockedOfficeConverterAdapter;
        private Mock<IAsposeLicence> _mockedAsposeLicence;
        private Func<String, String> _mockFilepathGenerator;
        private CacheFunction<String, String> _mockedConvertedFileCache;
        private CacheFunction<String, int> _mockedPageCountCache;
        /// <summary>
        /// Incremented by the fake delegates below and never reset, so a scenario that makes two
        /// lookups expects 2, not 1.
        /// </summary>
        private int _converterFactoryCallCounter = 0;
        private int _convertedFileCacheCounter = 0;
        private int _pageCountCacheCounter = 0;

        private Func<String, IOfficeConverterAdapter> _converterFactory;

        public OfficeConverterStoryActions Given_A_Converted_Filename_In_Cache(String filename)
        {
            // The fake ignores both key and factory and returns the given filename, so the
            // conversion the factory would run never happens through this cache, while each lookup
            // still adds one to the counter.
            _mockedConvertedFileCache = new CacheFunction<string, string>((key, factory) =>
            {
                _convertedFileCacheCounter++;
                return filename;
            });
            // The converter receives the fields' values as they are right now, so a cache or
            // generator assigned later only reaches a converter rebuilt after it; the order of the
            // Given steps therefore matters.
            _officeConverter =
                new OfficeConverterWithCacheForImageConversion(_converterFactory, _mockedConvertedFileCache, _mockedPageCountCache, _mockedConverter.Object, _mockFilepathGenerator);
            return this;
        }

        public OfficeConverterStoryActions Given_A_Error_During_Conversion_To_Tiff()
        {
            // Every source path maps to an empty string, and this only affects a converter
            // constructed after this step.
            _mockFilepathGenerator = s => "";
            return this;
        }

        public OfficeConverterStoryActions Given_A_Page_Count_In_Cache(int pageCount)
        {
            _mockedPageCountCache = new CacheFunction<string, int>((key, factory) =>
            {
                _pageCountCacheCounter++;
                return pageCount;
            });
            _officeConverter =
                new OfficeConverterWithCacheForImageConversion(_converterFactory, _mockedConvertedFileCache, _mockedPageCountCache, _mockedConverter.Object, _mockFilepathGenerator);
            return this;
        }


        public void When_Converting_To_Jpeg(ConvertParameter convertParameter)
        {
            _givenConvertParameter = convertParameter;
            // The result is discarded; the step only drives the converter so the Then steps can
            // inspect counters and mocks.
            _officeConverter.ConvertToImage(_givenConvertParameter);
        }

        public void When_Getting_PageCount(PageParameter pageParameter)
        {
            _givenPageParameter = pageParameter;
            _officeConverter.GetPageCount(_givenPageParameter);
        }

        public OfficeConverterStoryActions Then_GetOrAdd_Of_Converted_File_Cache_Was_Called_Times(int expectedCallCount)
        {
            Assert.AreEqual(expectedCallCount, _convertedFileCacheCounter);
            return this;
        }

        public OfficeConverterStoryActions Then_GetOrAdd_Of_Page_Count_Cache_Was_Called_Times(int expectedCallCount)
        {
            Assert.AreEqual(expectedCallCount, _pageCountCacheCounter);
            return this;
        }

        public OfficeConverterStoryActions Then_ConvertToImage_Of_Converter_Was_Called_Times(int expectedCallCount)
        {
            // Moq's Verify fails the test when the number of ConvertToImageNoScale calls, with any
            // parameter, differs from the expected count.
            _mockedConverter.Verify(mc => mc.ConvertToImageNoScale(It.IsAny<ConvertParameter>()), Times.Exactly(expectedCallCount));
            return this;
        }

        public OfficeConverterStoryActions Then_GetPageCount_Of_OfficeConverterAdapter_Was_Called_Times(int expectedCallCount)
        {
            _mockedOfficeConverterAdapter.Verify(moca => moca.GetPageCount(), Times.Exactly(expectedCallCount));
            return this;
        }

        public OfficeConverterStoryActions Then_Office_Converter_Factory_Was_Called_Times(int expectedCallCount)
        {
            Assert.AreEqual(expectedCallCount, _converterFactoryCallCounter);
            return this;
        }


        public OfficeConverterStoryActions Then_SetupLicence_Of_AsposeLicence_Was_Called_Times(int expectedCallCount)
        {
            _mockedAsposeLicence.Verify(mal => mal.SetupLicence(), Times.Exactly(expectedCallCount));
            return this;
        }

        /// <summary>
        /// Pass-through cache that counts the lookup and always runs the factory, so no result is
        /// ever served from storage.
        /// </summary>
        private string ConvertedFileCacheGetOrAdd(string key, Func<string, string> factory)
        {
            _convertedFileCacheCounter++;
            return factory(key);
        }

        private int PageCountCacheGetOrAdd(string key, Func<string, int> factory)
        {
            _pageCountCacheCounter++;
            return factory(key);
        }

        /// <summary>
        /// Returns the same mocked adapter whatever path is given, so calls on that adapter add up
        /// across every adapter handed out.
        /// </summary>
        private IOfficeConverterAdapter ConverterFactory(string s)
        {
            _converterFactoryCallCounter++;
            return _mockedOfficeConverterAdapter.Object;
        }
    }
}
