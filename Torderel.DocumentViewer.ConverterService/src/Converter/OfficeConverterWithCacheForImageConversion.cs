/*
 * Converts office document pages for image display in two steps: it renders the requested page to
 * an intermediate TIFF file, then hands that file to the TIFF converter. Intermediate file paths
 * and page counts go through two injected cache functions. Their keys combine the source path with
 * its last write time, so a rewritten file gets new keys. One office adapter stays open for the
 * most recently used file and serves both conversion and page counting until another file is
 * requested or the object is disposed.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.ConverterService.Converter
{
    internal partial class OfficeConverterWithCacheForImageConversion : OfficeConverterBase, IConverter
    {
        private readonly TiffConverter _tiffConverter;
        /// <summary>
        /// Called with a cache key and a function that creates the intermediate TIFF and returns
        /// its path.
        /// </summary>
        private readonly CacheFunction<string, string> _convertedFileCache;
        private readonly CacheFunction<string, int> _pageCountCache;
        /// <summary>
        /// Takes a file extension and returns a path for a new intermediate file.
        /// </summary>
        private readonly Func<string, string> _filepathGenerator;

        /// <summary>
        /// Together with _lastOfficeConverterAdapter, records which file the kept adapter was
        /// opened for.
        /// </summary>
        private string _lastFile;
        private IOfficeConverterAdapter _lastOfficeConverterAdapter;

        internal OfficeConverterWithCacheForImageConversion(
            Func<string, IOfficeConverterAdapter> converterFactory,
            CacheFunction<string, string> convertedFileCache,
            CacheFunction<string, int> pageCountCache,
            TiffConverter tiffConverter,
            Func<string, string> filepathGenerator)
            :base(converterFactory)
        {
            _convertedFileCache = convertedFileCache;
            _pageCountCache = pageCountCache;
            _filepathGenerator = filepathGenerator;
            _tiffConverter = tiffConverter;
        }

        private static void ThrowIfTiffFilenameIsNullOrEmtpy(ConvertParameter convertParameter)
        {
            if (string.IsNullOrEmpty(convertParameter.PageParameter.FileName))
            {
                throw new ConvertingException(
                    $"Intermediate tiff file was not created correctly, when converting from file {convertParameter.PageParameter.FileName} from {convertParameter.PageParameter.SourceFileType} to {convertParameter.TargetType}");
            }
        }

        private string GetConvertedTiffFile(ConvertParameter convertParameter)
        {
            using var ts = new TraceScope(OpCodes.OfficeConverterModule.GetConvertedTiffFile,
                "#Analyze OfficeConverterWithCacheForImageConversion GetConvertedTiffFile");
            var filename = convertParameter.PageParameter.FileName;
            // Includes dpi and page number, so each page at each resolution gets its own
            // intermediate file.
            var cacheKey =
                $"{filename}_{convertParameter.Dpi}_{convertParameter.PageNumber}_{File.GetLastWriteTimeUtc(filename)}";
            // Runs only when the cache function invokes it, and it ignores its key argument.
            Func<string, string> fileCreationFunction = s =>
            {
                var converter = GetOfficeConverterFromCacheOrCreateNew(convertParameter.PageParameter.FileName);
                var targetFile = _filepathGenerator(FileType.Tiff.ToFileExtension());
                // The parameter's page numbers are 1-based while the adapter takes a 0-based
                // index, so page 3 becomes index 2.
                converter.SaveToTiffFile(targetFile, convertParameter.Dpi, convertParameter.PageNumber - 1);
                // Copies the new TIFF through the problem analyzer before returning its path.
                ConversionProcessProblemAnalyzer.CopyConvertedFileToTemp(targetFile,
                    "OfficeConverterWithCacheForImageConversion.GetConvertedTiffFile");
                return targetFile;
            };
            
            var result = _convertedFileCache(cacheKey, fileCreationFunction);

            ts.Done();
            return result;
        }

        private IOfficeConverterAdapter GetOfficeConverterFromCacheOrCreateNew(string fileName)
        {
            using var ts = new TraceScope(OpCodes.OfficeConverterModule.GetConvertedTiffFile, "OfficeConverter GetOfficeConverterAdapter");
            IOfficeConverterAdapter converter;
            // Reuses the adapter only while the same file name is requested again.
            if (_lastFile == fileName && _lastOfficeConverterAdapter != null)
            {
                converter = _lastOfficeConverterAdapter;
            }
            else
            {
                _lastFile = fileName;
                // Disposes the previous adapter before creating a new one, so at most one adapter
                // stays open.
                _lastOfficeConverterAdapter?.Dispose();
                _lastOfficeConverterAdapter = null;
                converter = GetOfficeConverter(fileName);
                _lastOfficeConverterAdapter = converter;
            }

            return converter;
        }

        private int GetPageCountFromConverter(string fileName)
        {
            var converter = GetOfficeConverterFromCacheOrCreateNew(fileName);
            return converter.GetPageCount();
        }

        public ConvertedPage ConvertToImage(ConvertParameter convertParameter)
        {
            using var ts = new TraceScope(OpCodes.OfficeConverterModule.ConvertToImage, $"OfficeConverter ConvertToImage PageNumber:{convertParameter?.PageNumber}");
            // Modifies the caller's parameter: afterwards it names the intermediate TIFF, with
            // file type TIFF and page 1, so later reads no longer see the office source.
            convertParameter.PageParameter.FileName = GetConvertedTiffFile(convertParameter);
            ThrowIfTiffFilenameIsNullOrEmtpy(convertParameter);
            convertParameter.PageParameter.SourceFileType = FileType.Tiff;
            // The TIFF converter reads the first page of the intermediate file.
            convertParameter.PageNumber = 1;
            var result =_tiffConverter.ConvertToImageNoScale(convertParameter);
            ts.Done();
            return result;
        }

        public int GetPageCount(PageParameter pageParameter)
        {
            var filename = pageParameter.FileName;
            // The key has no dpi or page, unlike the image key, so one count serves every page of
            // an unchanged file.
            var cacheKey =
                $"{filename}_{File.GetLastWriteTimeUtc(filename)}";
            return _pageCountCache(cacheKey, s =>
            {
                return GetPageCountFromConverter(filename);
            });
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The TIFF converter is injected, yet it is disposed here together with the kept
                // adapter.
                _tiffConverter?.Dispose();
                _lastOfficeConverterAdapter?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
