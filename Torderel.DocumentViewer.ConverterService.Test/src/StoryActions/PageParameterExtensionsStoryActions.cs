/*
 * Stores a PageParameter in a Given step, then calls its Validate extension on that stored value
 * in the When step.
 */
using Torderel.DocumentViewer.ConverterService.Extensions;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;

namespace Torderel.DocumentViewer.ConverterService.Test.StoryActions
{
    public class PageParameterExtensionsStoryActions : StoryActionBase
    {
        private PageParameter _pageParameter;
        public PageParameterExtensionsStoryActions Given_A_PageParameter(PageParameter pageParameter)
        {
            return this.ExecuteCurrentContext(() => _pageParameter = pageParameter);
        }

        public void When_Validating()
        {
            // Validate runs as a lambda handed to CatchOccuredException, so the base class decides
            // what happens to anything it throws.
            CatchOccuredException(() => _pageParameter.Validate());
        }
    }
}
