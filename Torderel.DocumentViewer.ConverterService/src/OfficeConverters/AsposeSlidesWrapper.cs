/*
 * Wraps an Aspose.Slides presentation as an office converter adapter, with one page per slide. A
 * TIFF is one slide thumbnail sized from the slide dimensions and the requested dpi. A PDF page
 * range is built by cloning the selected slides into a new, empty presentation and saving that, so
 * the source presentation is never changed.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Aspose.Slides;
using Aspose.Slides.Export;
using Torderel.DocumentViewer.ConverterService.ProblemAnalyzer;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.OfficeConverters
{
    public class AsposeSlidesWrapper : IOfficeConverterAdapter
    {
        private readonly Presentation _presentation;

        public AsposeSlidesWrapper(string fileName)
            : this(new Presentation(fileName))
        {
        }

        /// <summary>
        /// Takes ownership of the presentation, which Dispose releases.
        /// </summary>
        public AsposeSlidesWrapper(Presentation presentation)
        {
            _presentation = presentation;
        }

        public void Dispose()
        {
            _presentation.Dispose();
        }

        public int GetPageCount()
        {
            return _presentation.Slides.Count;
        }

        public void SaveToTiffFile(string tiffFile, int dpi, int pageIndex)
        {
            using (new TraceScope(AsposeSlidesWrapperModule.SaveToTiffFile, "#Analyze Saves slides as tiff"))
            {
                // The slide size is in points (72 per inch) and is cast only after scaling. For
                // example, a width of 720 points is 10 inches, and at 150 dpi that is 1500 pixels.
                var width = (int)(_presentation.SlideSize.Size.Width / 72 * dpi);
                var height = (int)(_presentation.SlideSize.Size.Height / 72 * dpi);

                using (var thumbnail = _presentation.Slides[pageIndex].GetThumbnail(new Size(width, height)))
                {
                    thumbnail.Save(tiffFile, ImageFormat.Tiff);
                }
                ConversionProcessProblemAnalyzer.CopyConvertedFileToTemp(tiffFile, nameof(AsposeSlidesWrapper)+ ".SaveToTiffFile"); 
            }
        }

        public void SaveToPdfFile(int startIndex, int count, string filename)
        {
            using (new TraceScope(AsposeSlidesWrapperModule.SaveToPdfFile, "#Analyze Saves aspose slides presentation as pdf"))
            {
                // A new presentation starts with one default slide. RemoveAt(0) drops it so that
                // the PDF holds only the cloned slides.
                using (var newPresentation = new Presentation())
                {
                    var slides = newPresentation.Slides;
                    slides.RemoveAt(0);
                    // Slide indexes are zero-based, so startIndex 1 and count 2 clone slides 1 and
                    // 2. An index past the last slide throws from the indexer.
                    for (var i = startIndex; i < count + startIndex; i++)
                    {
                        slides.AddClone(_presentation.Slides[i]);
                    }

                    newPresentation.Save(filename, SaveFormat.Pdf);
                    ConversionProcessProblemAnalyzer.CopyConvertedFileToTemp(filename, nameof(AsposeSlidesWrapper) + ".SaveToPdfFile");
                }
            }
        }
    }
}
