/*
 * Story actions for ImageConverter tests. The converter is built with a factory that counts its
 * calls and always returns one shared IConverter mock, so tests can check both how often a
 * converter is created and which calls ImageConverter passes on. The When steps run a conversion
 * or page-count request inside CatchOccuredException, and the Then steps verify the mock and the
 * counter.
 */
using System;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Moq;
using Assert = Microsoft.VisualStudio.TestTools.UnitTesting.Assert;


namespace Torderel.DocumentViewer.ConverterService.Test.StoryActions
{
    public class ImageConverterStoryActions : StoryActionBase
    {
        private ImageConverter _imageConverter;
        /// <summary>
        /// Created once per story-actions instance and returned by every factory call, so Verify
        /// counts add up across all converters that ImageConverter obtains.
        /// </summary>
        private readonly Mock<IConverter> _mockedConverter;
        private ConvertParameter _givenConvertParameter;
        private PageParameter _givenPageParameter;
        private Func<PageParameter, IConverter> _mockedConverterFactory;
        private int _converterFactoryCallCounter;

        public ImageConverterStoryActions()
        {
            _mockedConverter = new Mock<IConverter>();
        }

        public ImageConverterStoryActions Given_A_ImageConverter()
        {
            return this.ExecuteCurrentContext(() =>
            {
                // The counter is reset whenever a new ImageConverter is built, so the factory
                // count covers only calls made after this step.
                _converterFactoryCallCounter = 0;
                // The PageParameter argument is ignored; every call returns the same mock.
                _mockedConverterFactory = type =>
                {
                    _converterFactoryCallCounter++;
                    return _mockedConverter.Object;
                };

                _imageConverter = new ImageConverter(_mockedConverterFactory);
            });
        }

        public ImageConverterStoryActions Given_A_ConvertParameter(ConvertParameter givenConvertParameter)
        {
            return this.ExecuteCurrentContext(() => { _givenConvertParameter = givenConvertParameter;});
        }

        public ImageConverterStoryActions Given_A_PageParameter(PageParameter givenPageParameter)
        {
            return this.ExecuteCurrentContext(() => { _givenPageParameter = givenPageParameter; });
        }

        public void When_Converting_Image()
        {
            this.CatchOccuredException(() => { _imageConverter.ConvertToImage(_givenConvertParameter); });
        }

        public void When_Getting_PageCount()
        {
            this.CatchOccuredException(() => { _imageConverter.GetPageCount(_givenPageParameter); });
        }
        
        public ImageConverterStoryActions Then_ConvertToImage_Of_Converter_Was_Called(int expectedCallCount)
        {
            return this.ExecuteCurrentContext(() =>
            {
                // The expected argument is the stored parameter, so only calls made with an equal
                // parameter are counted.
                _mockedConverter.Verify(mc => mc.ConvertToImage(_givenConvertParameter), Times.Exactly(expectedCallCount));
            });
        }

        public ImageConverterStoryActions Then_GetPageCount_Of_Converter_Was_Called(int expectedCallCount)
        {
            return this.ExecuteCurrentContext(() =>
            {
                _mockedConverter.Verify(mc => mc.GetPageCount(_givenPageParameter), Times.Exactly(expectedCallCount));
            });
        }
        
        public ImageConverterStoryActions Then_ConverterFactory_Was_Called(int expectedCallCount)
        {
            return this.ExecuteCurrentContext(() =>
            {
                // The counter is compared exactly, so extra factory calls fail the test just as
                // missing ones do.
                Assert.AreEqual(expectedCallCount, _converterFactoryCallCounter);
            });
        }
    }
}
