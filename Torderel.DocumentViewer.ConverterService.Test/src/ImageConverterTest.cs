/*
 * Checks ImageConverter, which looks up a converter through a factory and hands image and
 * page-count requests to it. The first two tests use story actions with mocks and count calls: one
 * factory lookup followed by one call to the converter's ConvertToImage or GetPageCount. The
 * remaining tests build an ImageConverter directly and use ExpectedException. They show that null
 * or empty input is rejected with argument exceptions and that Unknown or NotSupported file types
 * end in ConvertingException.
 */
namespace Torderel.DocumentViewer.ConverterService.Test
{
   using System;
   using System.Security;

   using Torderel.DocumentViewer.ConverterService.Converter;
   using Torderel.DocumentViewer.Contracts.Enums;
   using Torderel.DocumentViewer.IConverterService;
   using Torderel.DocumentViewer.TestFramework;
   using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
   using Torderel.DocumentViewer.TestFramework.StubGenerators;

   using Microsoft.VisualStudio.TestTools.UnitTesting;

   using Moq;

   using StoryActions;
   
   [TestClass]
   public class ImageConverterTest:TestBase<ImageConverterStoryActions>
   {

      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_Converting_To_Image_With_Suitable_Converter___File_Is_Converted_To_Binary_Jpeg()
      {
         var convertParameter = ServiceConvertParameterStubGenerator.CreateInstance(FileType.BigTiff);

         Actions.Given_A_ImageConverter().
                 Given_A_ConvertParameter(convertParameter);
         Actions.When_Converting_Image();
         // Exactly one factory call and one ConvertToImage call must occur; a second lookup or a
         // retried conversion would raise either count and fail.
         Actions.Then_ConverterFactory_Was_Called(1).
                 Then_ConvertToImage_Of_Converter_Was_Called(1);
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_Getting_PageCount_Of_File_With_Suiteable_Converter___Page_Count_Is_Returned()
      {
         // Page counting takes a PageParameter rather than a ConvertParameter, so this test uses
         // the page-parameter stub generator.
         var convertParameter = ServicePageParameterStubGenerator.CreatePageParameterInstance(FileType.Pdf);

         Actions.Given_A_ImageConverter().
                 Given_A_PageParameter(convertParameter);
         Actions.When_Getting_PageCount();
         // Same shape as the image case: one factory lookup, then one GetPageCount call on the
         // converter it returned.
         Actions.Then_ConverterFactory_Was_Called(1).
                 Then_GetPageCount_Of_Converter_Was_Called(1);
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      [ExpectedException(typeof(ArgumentNullException))]
      public void If_Getting_PageCount_With_Null_PageParameter___An_Exception_Occurs()
      {
         // No lookup can happen without a PageParameter; this null case expects
         // ArgumentNullException, like the null ConvertToImage call further down.
         new ImageConverter().GetPageCount(null);
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      [ExpectedException(typeof(ArgumentNullException))]
      public void If_Getting_PageCount_Of_PageParameter_With_Null_filename___An_Exception_Occurs()
      {
         // FileType is a valid Pdf here, so the ArgumentNullException can only come from the null
         // file name check.
         new ImageConverter().GetPageCount(new PageParameter
                                           {
                                              FileName = null,
                                              SourceFileType = FileType.Pdf
                                           });
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      [ExpectedException(typeof(ArgumentException))]
      public void If_Getting_PageCount_Of_PageParameter_With_Empty_filename___An_Exception_Occurs()
      {
         new ImageConverter().GetPageCount(new PageParameter
                                           {
                                              FileName = string.Empty,
                                              SourceFileType = FileType.Pdf
                                           });
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      [ExpectedException(typeof(ConvertingException))]
      public void If_Getting_PageCount_Of_PageParameter_With_Unkown_FileType___An_Exception_Occurs()
      {
         // The name is valid and only the type is Unknown, which GetPageCount rejects with
         // ConvertingException, the same exception ConverterFactoryTest expects for NotSupported.
         new ImageConverter().GetPageCount(new PageParameter
                                           {
                                              FileName = "test.test",
                                              SourceFileType = FileType.Unknown
                                           });
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      [ExpectedException(typeof(ArgumentNullException))]
      public void If_ConvertToImage_With_Null___An_Exception_Occurs()
      {
         new ImageConverter().ConvertToImage(null);
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      [ExpectedException(typeof(ArgumentNullException))]
      public void If_ConvertToImage_With_ConvertParameter_With_Null_PageParameter___An_Exception_Occurs()
      {
         // A ConvertParameter whose PageParameter is null must fail with ArgumentNullException, as
         // in ConvertParameterExtensionsTest.
         new ImageConverter().
            ConvertToImage(new ConvertParameter
                           {
                              PageParameter = null
                           });
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      [ExpectedException(typeof(ArgumentNullException))]
      public void If_ConvertToImage_With_ConvertParameter_With_PageParameter_With_Null_FileName___An_Exception_Occurs()
      {
         // SourceFileType is left at its default, yet ArgumentNullException is still expected, so
         // the file name check has to run before any file type lookup.
         new ImageConverter().
            ConvertToImage(new ConvertParameter
            {
               PageParameter = new PageParameter
                               {
                                  FileName = null
                               }
            });
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      [ExpectedException(typeof(ArgumentException))]
      public void If_ConvertToImage_With_ConvertParameter_With_PageParameter_With_Empty_FileName___An_Exception_Occurs()
      {
         // As above but with an empty name: ArgumentException is expected regardless of the unset
         // file type.
         new ImageConverter().
            ConvertToImage(new ConvertParameter
            {
               PageParameter = new PageParameter
               {
                  FileName = string.Empty 
               }
            });
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      [ExpectedException(typeof(ConvertingException))]
      public void If_ConvertToImage_With_ConvertParameter_With_PageParameter_With_Unsupported_FilenType___An_Exception_Occurs()
      {
         // With a usable name, NotSupported reaches the converter lookup and must surface as
         // ConvertingException rather than an argument exception.
         new ImageConverter().
            ConvertToImage(new ConvertParameter
            {
               PageParameter = new PageParameter
               {
                  FileName = "test.test",
                  SourceFileType = FileType.NotSupported
               }
            });
      }
   }
}
