/*
 * Checks that a stubbed page parameter keeps its file name and source file type when converted to
 * the service form, and that a null parameter converts to null. The page parameter comes from
 * PageParameterStubGenerator, and the test runs through PageParameterExtensionsStoryActions in
 * given, when, then order.
 */
using Torderel.DocumentViewer.Converting.Extensions;
using Torderel.DocumentViewer.Converting.Test.StoryActions;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Torderel.DocumentViewer.TestFramework.StubGenerators;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.IConverterService;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Converting.Test
{
    [TestClass]
    public class PageParameterExtensionsTest : TestBase<PageParameterExtensionsStoryActions>
    {
        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Converting_A_PageParameter_To_ServicePageParameter___A_ServicePageParameter_Is_Returned()
        {
            // The stub is built as FileType.Image, and the source type assertion below expects
            // FileType.Image, so the two stay paired.
            var givenPageParameter = PageParameterStubGenerator.CreateInstance(FileType.Image);

            Actions.Given_A_PageParameter(givenPageParameter);

            Actions.When_Calling_ToServicePageParameter();

            // The expected file name is taken from the stub, so it holds for any name the
            // generator produces.
            Actions.Then_FileName_Of_PageParameter_Is(givenPageParameter.FileName)
                   .Then_SourceFileType_Of_PageParameter_Is(FileType.Image);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Converting_A_NullReferenced_PageParameter_To_ServicePageParameter___Null_Is_Returned()
        {
            // A null input must return null instead of throwing.
            Actions.Given_A_PageParameter(null);

            Actions.When_Calling_ToServicePageParameter();

            Actions.Then_ServicePageParameter_Is_Null();
        }
    }
}
