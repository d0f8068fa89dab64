/*
 * The rest of OfficeConverterWithCacheForImageConversion: the constructor the converter factory
 * calls, which gives the converter its own in-memory caches (converted TIFF per file, dpi, page
 * and write time; page count per file and write time) and its own TiffConverter. The converter
 * serves image conversion only; printing to PDF goes through
 * OfficeConverterWithoutCacheForPdfConversion.
 */
using System;
using System.Collections.Generic;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.ConverterService.Converter
{
    internal partial class OfficeConverterWithCacheForImageConversion
    {
        internal OfficeConverterWithCacheForImageConversion(
            Func<string, IOfficeConverterAdapter> converterFactory,
            Func<string, string> filepathGenerator)
            : this(converterFactory, CreateCache<string>(), CreateCache<int>(), new TiffConverter(), filepathGenerator)
        {
        }

        private static CacheFunction<string, TValue> CreateCache<TValue>()
        {
            var values = new Dictionary<string, TValue>();
            return (key, valueFactory) =>
            {
                if (!values.TryGetValue(key, out var value))
                {
                    value = valueFactory(key);
                    values[key] = value;
                }
                return value;
            };
        }

        public IPrintConverterDisposable ForBatchExecution(string filename)
        {
            throw new NotSupportedException();
        }
    }
}
