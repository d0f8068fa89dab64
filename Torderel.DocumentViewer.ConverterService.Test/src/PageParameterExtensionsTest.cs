/*
 * Checks validation of page parameters by storing a parameter in the story actions, running the
 * validation and asserting on the outcome. A parameter from the stub generator passes, while an
 * empty file name, a null file name or a null parameter must each raise an argument exception of
 * the expected type.
 */
using System;
using Torderel.DocumentViewer.ConverterService.Extensions;
using Torderel.DocumentViewer.ConverterService.Test.StoryActions;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Torderel.DocumentViewer.TestFramework.StubGenerators;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.ConverterService.Test
{
    [TestClass]
    public class PageParameterExtensionsTest : TestBase<PageParameterExtensionsStoryActions>
    {
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_Validating_A_Valid_PageParameter___No_Exception_Occurs()
        {
            var givenPageParameter = ServicePageParameterStubGenerator.CreatePageParameterInstance(FileType.Pdf);

            Actions.Given_A_PageParameter(givenPageParameter);

            Actions.When_Validating();

            Actions.Then_No_Exception_Is_Occured();
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void
            If_Validating_A_ConvertParameter_With_Empty_FileName___Then_An_Exception_Occurs()
        {
            var givenPageParameter = ServicePageParameterStubGenerator.CreatePageParameterInstance((FileType)7);
            // An empty but non-null name must be rejected with ArgumentException, not the
            // null-specific exception the next test expects.
            givenPageParameter.FileName = string.Empty;

            Actions.Given_A_PageParameter(givenPageParameter);

            Actions.When_Validating();

            Actions.Then_An_Exception_Occurs_Of_Type<ArgumentException>();
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void
            If_Validating_A_ConvertParameter_With_NullReferenced_FileName___Then_An_Exception_Occurs()
        {
            var givenPageParameter = ServicePageParameterStubGenerator.CreatePageParameterInstance((FileType)7);
            // A null name expects ArgumentNullException, the same type as a missing parameter in
            // the last test.
            givenPageParameter.FileName = null;

            Actions.Given_A_PageParameter(givenPageParameter);

            Actions.When_Validating();

            Actions.Then_An_Exception_Occurs_Of_Type<ArgumentNullException>();
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_Validating_A_NullReferenced_ConvertParameter___Then_An_Exception_Occurs()
        {
            // The null parameter is still passed through validation, which must itself report it
            // as ArgumentNullException.
            Actions.Given_A_PageParameter(null);

            Actions.When_Validating();

            Actions.Then_An_Exception_Occurs_Of_Type<ArgumentNullException>();
        }
    }
}
