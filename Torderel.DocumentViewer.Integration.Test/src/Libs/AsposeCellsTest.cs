/*
 * Checks the page count that AsposeExcelConverterAdapter reports for each spreadsheet test file
 * against Aspose.Cells itself. One test compares it with WorkbookRender counts for TIFF and PDF
 * output. The other saves a real PDF and counts its pages through PdfDocument. Only files whose
 * path contains "CodeMetrikTest" are used. If none match, the loops do nothing and the tests pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torderel.DocumentViewer.ConverterService.Documents;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test.Libs
{
    [TestClass]
    public class AsposeCellsTest
    {
        [ClassInitialize]
        public static void ClassInitialize(TestContext context)
        {
            // Runs once before any test in the class, so that Aspose renders under the licence.
            AsposeLicence.Instance.SetupLicence();
        }

        [TestMethod]
        public void ComparePageCountsOfDifferentRenderes()
        {
            var testFiles = GetAsposeCellsFiles();
            foreach (var testFile in testFiles)
            {
                int pageCountWithImageSaveFormat;
                int pageCountWithAsposePdfSaveFormat;
                using (var workbook = new Aspose.Cells.Workbook(testFile))
                {
                    // Both render counts come from the same open workbook. The adapter's count
                    // must equal both of them, so all three numbers have to agree.
                    var imageOptions = new Aspose.Cells.Rendering.ImageOrPrintOptions { SaveFormat = Aspose.Cells.SaveFormat.TIFF };
                    var imageRender = new Aspose.Cells.Rendering.WorkbookRender(workbook, imageOptions);
                    pageCountWithImageSaveFormat = imageRender.PageCount;

                    var pdfOptions = new Aspose.Cells.Rendering.ImageOrPrintOptions { SaveFormat = Aspose.Cells.SaveFormat.Pdf };
                    var pdfRender = new Aspose.Cells.Rendering.WorkbookRender(workbook, pdfOptions);
                    pageCountWithAsposePdfSaveFormat = pdfRender.PageCount;
                }

                using (var converter = new AsposeExcelConverterAdapter(testFile))
                {
                    var getPageCountResult = converter.GetPageCount();
                    // The file path is the assert message, so a failure names the workbook.
                    Assert.AreEqual(getPageCountResult, pageCountWithImageSaveFormat, testFile);
                    Assert.AreEqual(getPageCountResult, pageCountWithAsposePdfSaveFormat, testFile);
                }
            }
        }

        [TestMethod]
        public void CompareGetPageCountResultWithPageCountOfConvertedPdf()
        {
            var testFiles = GetAsposeCellsFiles();
            foreach (var excelTestFile in testFiles)
            {
                // GetTempFileName creates an empty file. It is renamed to a .pdf extension so that
                // the same path is written by Save and deleted in the finally block.
                var temp = Path.GetTempFileName();
                var tempPdf = Path.ChangeExtension(temp, ".pdf");
                File.Move(temp, tempPdf);
                try
                {
                    using (var workbook = new Aspose.Cells.Workbook(excelTestFile))
                    {
                        workbook.Save(tempPdf, new Aspose.Cells.PdfSaveOptions());
                    }

                    using (var converter = new AsposeExcelConverterAdapter(excelTestFile))
                    {
                        var getPageCountResult = converter.GetPageCount();
                        // PdfDocument reads back the file Aspose.Cells just wrote, so the expected
                        // count is the page count of a real conversion.
                        using (var pdfDocument = new PdfDocument(tempPdf))
                        {
                            var expectedPageCount = pdfDocument.GetPageCount();
                            Assert.AreEqual(getPageCountResult, expectedPageCount, excelTestFile);
                        }
                    }
                }
                finally
                {
                    // Runs even when the assert fails, so the temp PDF never stays behind.
                    File.Delete(tempPdf);
                }
            }
        }

        private static IEnumerable<string> GetAsposeCellsFiles()
        {
            // Union drops duplicate paths. Each extension is matched exactly, ignoring case, so
            // ".xls" does not also match ".xlsx" files.
            return GetTestFilesFor(".xlsx").Union(GetTestFilesFor(".xls")).Union(GetTestFilesFor(".ods")).Union(GetTestFilesFor(".xlsm"));
        }

        private static IEnumerable<string> GetTestFilesFor(string extension)
        {
            // The "CodeMetrikTest" check runs on the full path, so a matching folder name would
            // also qualify a file.
            return Directory.EnumerateFiles(TestDataFileManager.TestFilesPath).Cast<string>()
                            .Where(filePath => string.Equals(Path.GetExtension(filePath), extension, StringComparison.InvariantCultureIgnoreCase))
                            .Where(filePath => filePath.Contains("CodeMetrikTest"));
        }
    }
}
