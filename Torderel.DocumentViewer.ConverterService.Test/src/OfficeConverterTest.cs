/*
 * Tests the office converter through story actions that set up mocks, run one conversion or
 * page-count request, and then count calls on the licence, the converter factory, the adapter and
 * two caches. A document missing from the converted-file cache sets up the licence, builds an
 * adapter through the factory and saves an intermediate TIFF. A file name already in the cache
 * skips all three of those steps. A failing TIFF step must surface as ConvertingException, and a
 * page-count request goes straight to the adapter.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.Test.StoryActions;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Torderel.DocumentViewer.TestFramework.StubGenerators;
using Torderel.DocumentViewer.Utils;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;

namespace Torderel.DocumentViewer.ConverterService.Test
{
    [TestClass]
    public class OfficeConverterTest : TestBase<OfficeConverterStoryActions>
    {
        [TestCleanup]
        public void TearDown()
        {
            // Instance is static and shared by all tests, so it is cleared after each one;
            // otherwise a licence set up in one test would carry over and change the SetupLicence
            // counts the next test expects.
            AsposeLicence.Instance = null;
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void
            If_Converting_A_Office_Document_To_Jpeg_That_Was_Never_Rendered_Before___A_Office_Document_Rendered_To_Tiff_And_Binary_JpegImage_Is_Created()
        {
            Actions.Given_A_OfficeConverter();

            Actions.When_Converting_To_Jpeg(ServiceConvertParameterStubGenerator.CreateInstance((FileType)6));

            // With an empty cache the full path runs once, and the converted-file cache is asked
            // once; the adapter's page count is neither read nor cached during conversion.
            Actions.Then_SetupLicence_Of_AsposeLicence_Was_Called_Times(1)
                .Then_ConvertToImage_Of_Converter_Was_Called_Times(1)
                .Then_GetPageCount_Of_OfficeConverterAdapter_Was_Called_Times(0)
                .Then_Office_Converter_Factory_Was_Called_Times(1)
                .Then_SaveToTiffFile_Of_OfficeConverterAdapter_Was_Called_Times(1)
                .Then_GetOrAdd_Of_Converted_File_Cache_Was_Called_Times(1)
                .Then_GetOrAdd_Of_Page_Count_Cache_Was_Called_Times(0);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void
            If_Converting_A_Office_Document_To_Jpeg_That_Was_Rendered_Before___A_Office_Tiff_Document_Is_Reused_And_Binary_JpegImage_Is_Created()
        {
            var givenConvertParameter = ServiceConvertParameterStubGenerator.CreateInstance((FileType)6);

            Actions.Given_A_OfficeConverter()
                .Given_A_Converted_Filename_In_Cache("AlreadyRenderedFile.tif")
                .Given_A_Page_Count_In_Cache(5);

            Actions.When_Converting_To_Jpeg(givenConvertParameter);

            // With the file name cached, licence setup, factory and TIFF save drop to zero, yet
            // the cache lookup and ConvertToImage still happen once; the primed page count of 5 is
            // never read.
            Actions.Then_SetupLicence_Of_AsposeLicence_Was_Called_Times(0)
                .Then_ConvertToImage_Of_Converter_Was_Called_Times(1)
                .Then_GetPageCount_Of_OfficeConverterAdapter_Was_Called_Times(0)
                .Then_Office_Converter_Factory_Was_Called_Times(0)
                .Then_SaveToTiffFile_Of_OfficeConverterAdapter_Was_Called_Times(0)
                .Then_GetOrAdd_Of_Converted_File_Cache_Was_Called_Times(1)
                .Then_GetOrAdd_Of_Page_Count_Cache_Was_Called_Times(0);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        [ExpectedException(typeof(ConvertingException))]
        public void
            If_Converting_A_Office_Document_To_Jpeg_That_Can_Not_Be_Converted_To_Tiff___A_ConvertingException_Is_Thrown()
        {
            // The error is set up before the converter is created; the test passes only if
            // ConvertingException escapes the When step.
            Actions.Given_A_Error_During_Conversion_To_Tiff().Given_A_OfficeConverter();

            Actions.When_Converting_To_Jpeg(ServiceConvertParameterStubGenerator.CreateInstance((FileType)6));
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_Getting_PageCount_Of_An_OfficeDocument_With_A_Valid_PageParameter___PageCount_Is_Returned()
        {
            var givenPageParameter = ServicePageParameterStubGenerator.CreatePageParameterInstance((FileType)19);

            Actions.Given_A_OfficeConverter();

            Actions.When_Getting_PageCount(givenPageParameter);

            Actions.Then_SetupLicence_Of_AsposeLicence_Was_Called_Times(1)
                .Then_GetPageCount_Of_OfficeConverterAdapter_Was_Called_Times(1);
        }
    }
}
