/*
 * Base class for office converters that sets up the Aspose licence and then opens an adapter for a
 * file through the injected factory.
 */
using System;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;

namespace Torderel.DocumentViewer.ConverterService.Converter
{
    internal class OfficeConverterBase
    {
        private readonly Func<string, IOfficeConverterAdapter> _converterFactory;

        protected OfficeConverterBase(Func<string, IOfficeConverterAdapter> converterFactory)
        {
            _converterFactory = converterFactory;
        }

        protected IOfficeConverterAdapter GetOfficeConverter(string fileName)
        {
            // Runs before every factory call, so each adapter is created after licence setup.
            AsposeLicence.Instance.SetupLicence();
            return _converterFactory.Invoke(fileName);
        }
    }
}
