/*
 * Checks two guard helpers on a converter through story actions: one rejects a missing native
 * bitmap pointer and one rejects a missing BitmapSource. Each test configures a converter with
 * fluent Given calls and runs one guard in When. The Then step asserts either that nothing was
 * thrown or that an exception of the expected type was recorded.
 */
namespace Torderel.DocumentViewer.ConverterService.Test
{
   using System;
   using System.Security;

   using Torderel.DocumentViewer.ConverterService.Converter;
   using Torderel.DocumentViewer.Contracts.Enums;
   using Torderel.DocumentViewer.IConverterService;
   using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
   using Torderel.DocumentViewer.TestFramework.StubGenerators;

   using Microsoft.VisualStudio.TestTools.UnitTesting;

   using Moq;

   using StoryActions;

   [TestClass]
   public class IConverterExtensionsTest:TestBase<IConverterExtensionsStoryActions>
   {
      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_A_BitmapPointer_IsValidated___No_Exception_Occurs()
      {
         var convertParameter = ServiceConvertParameterStubGenerator.CreateInstance(FileType.BigTiff);

         // A nonzero pointer is expected to pass, and IntPtr.Zero in the next test is expected to
         // fail; the BigTiff convert parameter accompanies the pointer for this guard.
         Actions.Given_A_Converter().
            Given_A_ConvertParameter(convertParameter).
            Given_A_BitmapPointer(new IntPtr(456));
         Actions.When_Throwing_An_Exception_If_No_BitmapPointer_Is_Available();
         Actions.Then_No_Exception_Is_Occured();
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_A_NullReferenced_BitmapPointer_IsValidated___An_Exception_Occurs()
      {
         var convertParameter = ServiceConvertParameterStubGenerator.CreateInstance(FileType.BigTiff);

         Actions.Given_A_Converter().
            Given_A_ConvertParameter(convertParameter).
            Given_A_BitmapPointer(IntPtr.Zero);
         Actions.When_Throwing_An_Exception_If_No_BitmapPointer_Is_Available();
         // A zero pointer raises ConvertingException rather than an argument exception, unlike the
         // BitmapSource guard below.
         Actions.Then_An_Exception_Occurs_Of_Type<ConvertingException>();
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_A_BitmapSource_IsValidated___No_Exception_Occurs()
      {
         Actions.Given_A_Converter().
            Given_A_BitmapSource(BitmapSourceStubGenerator.CreateBitmapSource());
         // Only the bitmap is configured here, with no convert parameter, so this guard needs
         // nothing beyond the BitmapSource.
         Actions.When_Throwing_An_Exception_If_Bitmap_Is_Null();
         Actions.Then_No_Exception_Is_Occured();
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void If_A_NullReferenced_BitmapSource_IsValidated___An_Exception_Occurs()
      {
         Actions.Given_A_Converter().
            Given_A_BitmapSource(null);
         Actions.When_Throwing_An_Exception_If_Bitmap_Is_Null();
         Actions.Then_An_Exception_Occurs_Of_Type<ArgumentNullException>();
      }
   }
}
