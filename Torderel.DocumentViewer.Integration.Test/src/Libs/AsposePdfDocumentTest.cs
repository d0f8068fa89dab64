/*
 * Opens a fixture PDF with AsposePdfDocument, reads the annotations for page argument 1 and
 * compares them with a fixed list. The count must match first. Then color, author and content are
 * compared pairwise by index, so the list order has to match the order in which GetAnnotations
 * returns them.
 */
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.ConverterService.Documents;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.IConverterService;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test.Libs
{
    [TestClass]
    public class AsposePdfDocumentTest
    {
        [ClassInitialize]
        public static void ClassInitialize(TestContext testContext)
        {
            AsposeLicence.Instance.SetupLicence();
        }

        [TestMethod]
        public void GetAnnotations()
        {
            // GetFullPath asserts that the fixture exists before the document is opened.
            using (var pdf = new AsposePdfDocument(TestDataFileManager.GetFullPath("testAnnotations.pdf")))
            {
                // ToList runs the query inside the using block, while the document is still open,
                // and allows indexed access below.
                var annotations = pdf.GetAnnotations(1).ToList();
                // Checking the count first keeps the index loop within both lists.
                Assert.AreEqual(ExpectedAnnotations.Count, annotations.Count);

                for (var i = 0; i < annotations.Count; i++)
                {
                    var actualAnnotation = annotations[i];
                    var expectedAnnotation = ExpectedAnnotations[i];
                    // The message carries the index, so a failure shows which annotation differs.
                    Assert.AreEqual(expectedAnnotation.ArgbColor, actualAnnotation.ArgbColor, "Wrong value for ArgbColor in annotation " + i);
                    Assert.AreEqual(expectedAnnotation.Author, actualAnnotation.Author, "Wrong value for Author in annotation " + i);
                    Assert.AreEqual(expectedAnnotation.Content, actualAnnotation.Content, "Wrong value for Content in annotation " + i);
                }
            }
        }

        /// <summary>
        /// Colors are signed 32-bit ARGB values; for example, -256 is 0xFFFFFF00, which is alpha
        /// FF, red FF, green FF and blue 00. Content is compared exactly, so the last entry's
        /// leading space and trailing carriage return must be present in the PDF.
        /// </summary>
        private static readonly IList<PdfAnnotation> ExpectedAnnotations = new List<PdfAnnotation>
        {
            new PdfAnnotation
            {
                ArgbColor = -256, //Color.YELLOW.ToArgb()
                Author = "Jane.Roe",
                Content = "Kommentar Test"
            },
            new PdfAnnotation
            {
                ArgbColor = -256, //Color.YELLOW.ToArgb()
                Author = "Jane.Roe",
                Content = "test"
            },
            new PdfAnnotation
            {
                ArgbColor = -12560897,
                Author = "Jane.Roe",
                Content = "Notiz_SOLL_Bearbeitungsmodus.bmp"
            },
            new PdfAnnotation
            {
                ArgbColor = -65536, //Color.RED.ToArgb()
                Author = "Jane.Roe",
                Content = "test"
            },
            new PdfAnnotation
            {
                ArgbColor = -16776961, //Color.BLUE.ToArgb()
                Author = "Jane.Roe",
                Content = "Text an Cursor test"
            },
            new PdfAnnotation
            {
                ArgbColor = -16776961, //Color.BLUE.ToArgb()
                Author = "Jane.Roe",
                Content = "Durchstreichtest"
            },
            new PdfAnnotation
            {
                ArgbColor = -256, //Color.YELLOW.ToArgb()
                Author = "Jane.Roe",
                Content = "Notiz zu text Test"
            },
            new PdfAnnotation
            {
                ArgbColor = -16776961, //Color.BLUE.ToArgb()
                Author = "Jane.Roe",
                Content = " Test\r"
            }
        };
    }
}
