/*
 * Checks the conversion parameter path: a stubbed parameter must keep its page number and its
 * source file type in the result, and a null parameter must give a null result. Inputs come from
 * ConvertParameterStubGenerator. The then steps read the value that the when step stored.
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
    public class ConverterParameterExtensionsTest : TestBase<ConverterParameterExtensionsStoryActions>
    {
        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Converting_A_ConvertParameter_To_A_ServiceConvertParameter___A_ServiceConvertParameter_Is_Returned()
        {
            // The stub is built for FileType.Document, and the final assertion expects that same
            // value, so the two must be changed together.
            var convertparameter = ConvertParameterStubGenerator.CreateInstance(FileType.Document);

            Actions.Given_A_ConvertParameter(convertparameter);

            Actions.When_Calling_ToServiceConverterParameter();

            // The expected page number is read back from the stub itself, so the test holds
            // whatever number the generator assigns.
            Actions.Then_PageNumber_Of_ServiceConvertParameter_Is(convertparameter.PageNumber)
                   .Then_SourceFileType_Of_ServiceConvertParameter(FileType.Document);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Converting_A_Nullable_ConvertParameter_To_A_ServiceConvertParameter___Null_Is_Returned()
        {
            // Only the null assertion follows, because the property checks would dereference a
            // null result.
            Actions.Given_A_ConvertParameter(null);

            Actions.When_Calling_ToServiceConverterParameter();

            Actions.Then_Returned_ServiceConvertParameter_Is_Null();
        }
    }
}
