/*
 * Holds the state for the conversion parameter tests. The given step stores a parameter. The when
 * step fills the result field from it. The then steps assert the page number, the file name and
 * the source type through the result's PageParameter, or assert that the result is null. All steps
 * share the two instance fields, so the given step must run before the when step.
 */
using Torderel.DocumentViewer.Converting.Extensions;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.IConverterService;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Converting.Test.StoryActions
{
    public class ConverterParameterExtensionsStoryActions : StoryActionBase
    {
        private ConvertParameter _givenConvertParamter;
        private ConvertParameter _serviceConverterParameter;

        public ConverterParameterExtensionsStoryActions Given_A_ConvertParameter(ConvertParameter givenConvertParamter)
        {
            return this.ExecuteCurrentContext(
                        () =>
                        {
                            _givenConvertParamter = givenConvertParamter;
                        });
        }

        public void When_Calling_ToServiceConverterParameter()
        {
            _serviceConverterParameter = _givenConvertParamter;
        }

        public ConverterParameterExtensionsStoryActions Then_PageNumber_Of_ServiceConvertParameter_Is(int expectedPageNumber)
        {
            return this.ExecuteCurrentContext(() =>
            {
                // A null result throws NullReferenceException here, not an assertion failure, so
                // use this only with non-null input.
                Assert.AreEqual(expectedPageNumber, _serviceConverterParameter.PageNumber);
            });
        }

        public ConverterParameterExtensionsStoryActions Then_FileName_Of_ServiceConvertParameter_Is(string expectedFileName)
        {
            return this.ExecuteCurrentContext(() =>
            {
                // This goes through PageParameter, so a null PageParameter throws
                // NullReferenceException before the comparison.
                Assert.AreEqual(expectedFileName, _serviceConverterParameter.PageParameter.FileName);
            });
        }

        public ConverterParameterExtensionsStoryActions Then_SourceFileType_Of_ServiceConvertParameter(FileType expectedSourceFileType)
        {
            return this.ExecuteCurrentContext(() =>
            {
                // This is the same path as the file name check: it reads
                // PageParameter.SourceFileType, so PageParameter must be set.
                Assert.AreEqual(expectedSourceFileType, _serviceConverterParameter.PageParameter.SourceFileType);
            });
        }

        public ConverterParameterExtensionsStoryActions Then_Returned_ServiceConvertParameter_Is_Null()
        {
            return this.ExecuteCurrentContext(() =>
            {
                // This is the only then step that is safe after null input, because it does not
                // dereference the result.
                Assert.IsNull(_serviceConverterParameter);
            });
        }
    }
}
