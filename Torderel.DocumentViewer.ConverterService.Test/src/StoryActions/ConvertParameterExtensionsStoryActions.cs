/*
 * Story actions for testing validation of a ConvertParameter: the Given steps store values, and
 * the When step runs Validate inside CatchOccuredException so the test can assert on the exception
 * afterwards.
 */
using Torderel.DocumentViewer.ConverterService.Extensions;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Moq;

namespace Torderel.DocumentViewer.ConverterService.Test.StoryActions
{
    public class ConvertParameterExtensionsStoryActions : StoryActionBase
    {
        private ConvertParameter _convertParameter;
        private int _givenPageCount;

        public ConvertParameterExtensionsStoryActions Given_A_ConvertParameter(ConvertParameter convertParameter)
        {
            return this.ExecuteCurrentContext(() => { _convertParameter = convertParameter; });
        }
        
        public ConvertParameterExtensionsStoryActions Given_A_PageCount(int givenPageCount)
        {
            return this.ExecuteCurrentContext(() => { _givenPageCount = givenPageCount; });
        }

        public void When_Validating()
        {
            // Validate is called on the stored field as it is, so a null parameter reaches it
            // unchanged.
            this.CatchOccuredException(() => { _convertParameter.Validate(); });
        }
    }
}
