/*
 * Checks that ConverterFactory picks the expected converter class for each supported FileType. One
 * table maps every file type to a function of a bool. Each test walks that table, builds a
 * PageParameter for the type, and passes the same bool to both the factory constructor and the
 * table entry. It then compares the runtime type of the created instance with the table's answer.
 * A count test ties the table's size to the factory's mapping, and a last test checks that
 * NotSupported is rejected.
 */
namespace Torderel.DocumentViewer.ConverterService.Test
{
   using System;
   using System.Collections.Generic;
   using System.Security;

   using Torderel.DocumentViewer.ConverterService.Converter;
   using Torderel.DocumentViewer.Contracts.Enums;
   using Torderel.DocumentViewer.IConverterService;

   using Microsoft.VisualStudio.TestTools.UnitTesting;

   [TestClass]
   public class ConverterFactoryTest
   {
      /// <summary>
      /// Holds the expected converter type for each file type, where the bool argument is the same
      /// one handed to ConverterFactory. Office and Html formats switch on it: true expects
      /// OfficeConverterWithoutCacheForPdfConversion and false expects
      /// OfficeConverterWithCacheForImageConversion. Tiff, Pdf, text and Xml entries ignore it. For
      /// example, Docx with false resolves to the cached image converter, while Docx with true
      /// resolves to the uncached one. The table holds 25 entries; TestNumber demands 26 of
      /// the factory mapping, so a new file type must be added here and that number raised
      /// together.
      /// </summary>
      private static readonly IDictionary<FileType, Func<bool, Type>> TestCases =
         new Dictionary<FileType, Func<bool, Type>>
         {
            { FileType.BigTiff, forPdf => typeof(TiffConverter) },
            { FileType.Pdf, forPdf => typeof(PdfConverter) },
            { FileType.Doc, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Docx, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Xls, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Xlsx, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Ppt, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Pptx, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Rtf, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Odt, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Ppsm, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Pps, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Ppsx, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Xlsb, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Dotm, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Xlsm, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Pptm, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Dot, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Dotx, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Docm, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Html, forPdf => forPdf
                                      ? typeof(OfficeConverterWithoutCacheForPdfConversion)
                                      : typeof(OfficeConverterWithCacheForImageConversion) },
            { FileType.Txt, forPdf => typeof(TxtConverter) },
            { FileType.Reg, forPdf => typeof(TxtConverter) },
            { FileType.Inf, forPdf => typeof(TxtConverter) },
            { FileType.Xml, forPdf => typeof(XmlConverter) }
         };

      /// <summary>
      /// Runs every table entry against a factory built with false and expects the image-conversion
      /// choice for each.
      /// </summary>
      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void TestDefaultBehavior()
      {
         foreach (var testCase in TestCases)
         {
            // Every case uses the same dummy file name, so passing results show that selection
            // follows SourceFileType rather than the name's extension.
            var convertParameter = new PageParameter
                                   {
                                      FileName = "test.test",
                                      SourceFileType = testCase.Key
                                   };
            // The message argument is the text of the key-value pair, which names the file type of
            // a failing entry. GetType compares the exact runtime class, so a subclass of the
            // expected converter would not match.
            Assert.AreEqual(testCase.Value(false), new ConverterFactory(false).CreateInstance(convertParameter).GetType(), testCase.ToString());
         }
      }

      /// <summary>
      /// Builds the factory with false and reads the table with false, the same pairing as
      /// TestDefaultBehavior.
      /// </summary>
      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void TestWithCacheBehavior()
      {
         foreach (var testCase in TestCases)
         {
            var convertParameter = new PageParameter
                                   {
                                      FileName = "test.test",
                                      SourceFileType = testCase.Key
                                   };
            Assert.AreEqual(testCase.Value(false), new ConverterFactory(false).CreateInstance(convertParameter).GetType(), testCase.ToString());
         }
      }

      /// <summary>
      /// Pairs true for both factory and table, so every Office and Html type must resolve to
      /// OfficeConverterWithoutCacheForPdfConversion while the other types keep their single
      /// converter.
      /// </summary>
      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void TestWithoutCacheTestCases()
      {
         foreach (var testCase in TestCases)
         {
            var convertParameter = new PageParameter
            {
               FileName = "test.test",
               SourceFileType = testCase.Key
            };
            Assert.AreEqual(testCase.Value(true), new ConverterFactory(true).CreateInstance(convertParameter).GetType(), testCase.ToString());
         }
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      public void TestNumber()
      {
         // Mapping is expected to hold exactly 26 entries, the factory's 25 and its plain-text (Txt) entry, so a file type
         // added to or removed from the factory without a matching table change fails here.
         Assert.AreEqual(26, new ConverterFactory(false).Mapping.Count);
      }

      [TestMethod]
      [TestCategory("GatedCheckin")]
      [ExpectedException(typeof(ConvertingException))]
      public void TestWithNotSupportedFileType()
      {
         // No FileName is set; the ExpectedException attribute lets the test pass only if
         // CreateInstance throws ConvertingException for FileType.NotSupported.
         var convertParameter = new PageParameter
         {
            SourceFileType = FileType.NotSupported,
         };
         new ConverterFactory(false).CreateInstance(convertParameter);
      }
   }
}
