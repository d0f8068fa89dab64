/*
 * Serves office-to-PDF printing only: image conversion throws, and each batch opens its own
 * adapter, owned by a disposable wrapper that the caller must dispose.
 */
using System;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.ConverterService.Converter
{
    internal class OfficeConverterWithoutCacheForPdfConversion : OfficeConverterBase, IConverter
    {
        internal OfficeConverterWithoutCacheForPdfConversion(Func<string, IOfficeConverterAdapter> converterFactory)
            : base(converterFactory)
        { }

        public ConvertedPage ConvertToImage(ConvertParameter convertParameter)
        {
            // This converter offers no image conversion, so every call throws.
            throw new NotSupportedException();
        }

        public int GetPageCount(PageParameter pageParameter)
        {
            // Opens the file again for each count, with no caching, and disposes the adapter
            // afterwards.
            using (var officeConverter = ForBatchExecution(pageParameter.FileName))
            {
                return officeConverter.GetPageCount(pageParameter);
            }
        }

        public IPrintConverterDisposable ForBatchExecution(string filename)
        {
            // The caller owns the returned wrapper, and disposing it disposes the adapter.
            return new PrintConverterDisposable(GetOfficeConverter(filename));
        }

        /// <summary>
        /// Holds no resources of its own, since the adapters belong to the wrappers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private class PrintConverterDisposable : IPrintConverterDisposable
        {
            private readonly IOfficeConverterAdapter _officeConverterAdapter;

            public PrintConverterDisposable(IOfficeConverterAdapter officeConverterAdapter)
            {
                _officeConverterAdapter = officeConverterAdapter;
            }

            public void Dispose()
            {
                _officeConverterAdapter.Dispose();
            }

            public void ConvertToPdf(int startIndex, int pageCount, string intputFile, string outputFile)
            {
                // Ignores the input file name, uses the adapter opened at creation, and passes
                // startIndex and pageCount through unchanged.
                _officeConverterAdapter.SaveToPdfFile(startIndex, pageCount, outputFile);
            }

            public int GetPageCount(PageParameter pageParameter)
            {
                // Ignores the page parameter and counts pages in the file the adapter was opened
                // for.
                return _officeConverterAdapter.GetPageCount();
            }
        }
    }
}
