/*
 * Renders Aspose.Cells workbooks for the viewer. The page count comes from a render of the whole
 * workbook. A single page is found by running through each worksheet's pages in order, and PDF
 * extracts are saved by page range. Each rendered or saved file is then handed on for a diagnostic
 * copy.
 */
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using Torderel.DocumentViewer.ConverterService.ProblemAnalyzer;
using Torderel.DocumentViewer.OpCodes;

namespace Torderel.DocumentViewer.ConverterService.OfficeConverters
{
    public class AsposeExcelConverterAdapter : IOfficeConverterAdapter
    {
        private readonly Workbook _workbook;

        public AsposeExcelConverterAdapter(string fileName) : this(new Workbook(fileName))
        {
        }

        public AsposeExcelConverterAdapter(Workbook workbook)
        {
            _workbook = workbook;
        }

        private WorkbookRender GetWorkbookRender(ImageOrPrintOptions imageOrPrintOptions)
        {
            return new WorkbookRender(_workbook, imageOrPrintOptions);
        }

        /// <summary>
        /// TIFF output with LZW compression is the base for both page counting and rendering; the
        /// dpi variant adds equal horizontal and vertical resolution.
        /// </summary>
        private static ImageOrPrintOptions CreateImageOrPrintOptions()
        {
            return new ImageOrPrintOptions
            {
                ImageType = ImageType.Tiff,
                TiffCompression = TiffCompression.CompressionLZW
            };
        }

        private static ImageOrPrintOptions CreatImageOrPrintOptionsWithDpi(int dpi)
        {
            var imageOrPrintOptions = CreateImageOrPrintOptions();
            imageOrPrintOptions.HorizontalResolution = dpi;
            imageOrPrintOptions.VerticalResolution = dpi;
            return imageOrPrintOptions;
        }

        public int GetPageCount()
        {
            return GetWorkbookRender(CreateImageOrPrintOptions()).PageCount;
        }

        public void SaveToTiffFile(string tiffFile, int dpi, int pageIndex)
        {
            using (new Torderel.Framework.Diagnostics.RealTimeTracing.TraceScope(AsposeExcelConverterAdapterModule.SaveToTiffFile,
                $"#Analyze AsposeExcelConverterAdapter sheetRenderer.ToImage save to tiff file, dpi:{dpi}, pageIndex:{pageIndex}"))
            {
                // loop holds how many pages the earlier worksheets had, which turns the
                // sheet-local page j into the workbook-wide index j + loop. With sheets of 3 and 2
                // pages, pageIndex 4 skips the first sheet, sets loop to 3 and renders page 1 of
                // the second sheet.
                var loop = 0;
                foreach (Worksheet worksheet in _workbook.Worksheets)
                {
                    SheetRender sheetRend = new SheetRender(worksheet, CreatImageOrPrintOptionsWithDpi(dpi));
                    for (int j = 0; j < sheetRend.PageCount; j++)
                    {
                        if ((j + loop) == pageIndex)
                        {
                            // Only the matching page is rendered into tiffFile, and the method
                            // returns at once so no later sheet is rendered.
                            sheetRend.ToImage(j, tiffFile);
                            ConversionProcessProblemAnalyzerInService.CopyConvertedFileToTemp(tiffFile, "AsposeExcelConverterAdapter.SaveToTiffFile");
                            return;
                        }
                    }
                    loop += sheetRend.PageCount;
                }

                // Reached only when no page matched pageIndex, in which case nothing was rendered
                // before the copy.
                ConversionProcessProblemAnalyzerInService.CopyConvertedFileToTemp(tiffFile, "AsposeExcelConverterAdapter.SaveToTiffFile");
            }
        }

        public void SaveToPdfFile(int pageIndex, int length, string filename)
        {
            using (new Torderel.Framework.Diagnostics.RealTimeTracing.TraceScope(AsposeExcelConverterAdapterModule.SaveToPdfFile,
                "#Analyze AsposeExcelConverterAdapter _workbook.Save save to pdf file"))
            {
                // PageIndex is zero-based and PageCount limits how many pages follow, so the
                // arguments 2 and 3 save the third to fifth pages.
                _workbook.Save(filename, new PdfSaveOptions { PageIndex = pageIndex, PageCount = length });
                
                ConversionProcessProblemAnalyzerInService.CopyConvertedFileToTemp(filename, "AsposeExcelConverterAdapter.SaveToPdfFile");
            }
        }

        public void Dispose()
        {
            _workbook.Dispose();
        }
    }
}
