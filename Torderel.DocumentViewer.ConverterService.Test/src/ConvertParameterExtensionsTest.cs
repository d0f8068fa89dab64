/*
 * Checks the validation of a ConvertParameter through story actions: each test hands a parameter
 * to Given, runs the validation in When and asserts the outcome in Then. The expected exception is
 * checked in a later step instead of through ExpectedException, so the When step must record a
 * thrown exception rather than let it escape. A null parameter, a null PageParameter and a null
 * FileName all expect ArgumentNullException, while an empty FileName expects ArgumentException.
 */
namespace Torderel.DocumentViewer.ConverterService.Test
{
   using System;
   using System.Security;

   using Torderel.DocumentViewer.ConverterService.Test.StoryActions;
   using Torderel.DocumentViewer.Contracts.Enums;
   using Torderel.DocumentViewer.IConverterService;
   using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
   using Torderel.DocumentViewer.TestFramework.StubGenerators;

   using Microsoft.VisualStudio.TestTools.UnitTesting;

   using Moq;

   [TestClass]
   public class ConvertParameterExtensionsTest : TestBase<ConvertParameterExtensionsStoryActions>
   {
      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_Validating_A_Valid_ConvertParameter___No_Exception_Occurs()
      {
         // Starts from a stub the test treats as valid; the failing cases start from a Pdf stub
         // and break one field at a time.
         var convertParameter = ServiceConvertParameterStubGenerator.CreateInstance(FileType.BigTiff);

         Actions.Given_A_ConvertParameter(convertParameter);
         Actions.When_Validating();
         Actions.Then_No_Exception_Is_Occured();
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_Validating_A_NullReferenced_PageParameter___An_Exception_Occurs()
      {
         var convertParameter = ServiceConvertParameterStubGenerator.CreateInstance(FileType.Pdf);
         convertParameter.PageParameter = null;

         Actions.Given_A_ConvertParameter(convertParameter);
         Actions.When_Validating();
         Actions.Then_An_Exception_Occurs_Of_Type<ArgumentNullException>();
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_Validating_A_ConvertParameter_With_Empty_FileName___Then_An_ArgumentException_Is_Thrown()
      {
         var convertParameter = ServiceConvertParameterStubGenerator.CreateInstance(FileType.Pdf);
         // Empty differs from null here: null expects ArgumentNullException, while an empty string
         // expects the broader ArgumentException.
         convertParameter.PageParameter.FileName = string.Empty;

         Actions.Given_A_ConvertParameter(convertParameter);
         Actions.When_Validating();
         Actions.Then_An_Exception_Occurs_Of_Type<ArgumentException>();
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_Validating_A_ConvertParameter_With_NullReferenced_FileName___Then_An_ArgumentNullException_Is_Thrown()
      {
         var convertParameter = ServiceConvertParameterStubGenerator.CreateInstance(FileType.Pdf);
         convertParameter.PageParameter.FileName = null;

         Actions.Given_A_ConvertParameter(convertParameter);
         Actions.When_Validating();
         Actions.Then_An_Exception_Occurs_Of_Type<ArgumentNullException>();
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_Validating_A_NullReferenced_ConvertParameter___Then_An_ArgumentNullException_Is_Thrown()
      {
         // Passing null skips the stub entirely, so validation must handle a missing object before
         // it reads PageParameter.
         Actions.Given_A_ConvertParameter(null);
         Actions.When_Validating();
         Actions.Then_An_Exception_Occurs_Of_Type<ArgumentNullException>();
      }
   }
}
