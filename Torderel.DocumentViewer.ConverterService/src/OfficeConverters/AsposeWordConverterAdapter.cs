/*
 * Loads a word-processing file into one Aspose.Words document and serves the page count,
 * single-page TIFF rendering and page-range PDF export from it. The German hyphenation dictionary
 * is registered before the document is loaded, so it is in place whenever pages are laid out. The
 * page count is computed once and cached.
 */
using System.Windows;
using Aspose.Words;
using Aspose.Words.Saving;
using TORDEREL.Tools.AsposeLicense;
using Torderel.DocumentViewer.ConverterService.ProblemAnalyzer;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.FileSystem;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.OfficeConverters
{
    public class AsposeWordConverterAdapter : IOfficeConverterAdapter
    {
        private readonly Document _document;
        /// <summary>
        /// A value of -1 means "not yet counted". Any count of zero or more is final.
        /// </summary>
        private int _pageCount = -1;

        public AsposeWordConverterAdapter(string fileName)
        {
            RegisterHyphenationDictionaryForGerman();

            using (var stream = ReadOnlyFileStreamHelper.Open(fileName))
            {
                // The document is fully built while the stream is open, and the stream is closed
                // afterwards.
                _document = new Document(stream);
            }
        }

        public int GetPageCount()
        {
            // The first call triggers the page layout, and later calls return the cached value. A
            // document with zero pages caches 0 as well, because only a negative value triggers a
            // recount.
            if (_pageCount < 0)
            {
                _pageCount = _document.PageCount;
            }
            return _pageCount;
        }

        public void SaveToTiffFile(string tiffFile, int dpi, int pageIndex)
        {
            using (new TraceScope(AsposeWordConverterAdapterModule.SaveToTiffFile, "#Analyze Converts document to tiff file"))
            {
                var imageSaveOptions = ImageSaveOptionsFactory.CreateImageSaveOptions(dpi, pageIndex);
                _document.Save(tiffFile, imageSaveOptions);
                ConversionProcessProblemAnalyzer.CopyConvertedFileToTemp(tiffFile, nameof(AsposeWordConverterAdapter) + ".SaveToTiffFile");
            }
        }

        public void SaveToPdfFile(int startIndex, int count, string filename)
        {
            using (new TraceScope(AsposeWordConverterAdapterModule.SaveToPdfFile, "#Analyze Converts document to pdf file"))
            {
                _document.Save(filename, new PdfSaveOptions
                {
                    PageSet = new Aspose.Words.Saving.PageSet(new[] { new Aspose.Words.Saving.PageRange(startIndex, startIndex + count - 1) }),
                    UpdateFields = false,
                    UpdateLastSavedTimeProperty = false
                });
                ConversionProcessProblemAnalyzer.CopyConvertedFileToTemp(filename, nameof(AsposeWordConverterAdapter) + ".SaveToPdfFile");
            }
        }

        /// <summary>
        /// Nothing is released here, and the document stays referenced by the adapter.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Hyphenation registrations are static in Aspose.Words and shared by all documents in the
        /// process. The IsDictionaryRegistered check keeps every new adapter from registering the
        /// same name again. If no de-DE dictionary is available, nothing is registered.
        /// </summary>
        private void RegisterHyphenationDictionaryForGerman()
        {
            var cultureInfo = "de-DE";
            if (!LanguageDictionary.AvailableDictionaries().Contains(cultureInfo))
            {
                return;
            }

            string name;
            var filename = LanguageDictionary.GetLanguageDictionary(cultureInfo, out name);

            if (Hyphenation.IsDictionaryRegistered(name))
            {
                return;
            }

            Hyphenation.RegisterDictionary(name, filename);
        }
    }
}
