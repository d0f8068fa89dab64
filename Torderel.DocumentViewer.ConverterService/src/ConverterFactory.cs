/*
 * Maps each FileType to a factory delegate that builds a fresh IConverter, and CreateInstance
 * picks the delegate by the page's source file type. Office-style types share a helper that wraps
 * an adapter factory in either a PDF converter without a cache or an image converter with a cache,
 * chosen once by the constructor flag. The image converter, the HTML adapter and the XmlConverter
 * all capture the file path generator, so every output name from one factory follows the same
 * scheme.
 */
using Torderel.DocumentViewer.ConverterService.Converter;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils.FileManagement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torderel.DocumentViewer.ConverterService
{
	/// <summary>
	/// This is a process-wide prefix read by the parameterless ConverterFactory constructor. It
	/// must be set before a factory is built, and changing it later does not affect factories that
	/// already exist.
	/// </summary>
	public static class FileNameManagerPrefix
	{
		public static string Value { get; set; }
	}

	public class ConverterFactory
	{
		#region Ctor

		public ConverterFactory(bool officeConverterForPdfConversion = false)
			: this(new PrefixFilepathGenerator(FileNameManagerPrefix.Value).Generate, officeConverterForPdfConversion)
		{
		}

		/// <summary>
		/// The flag and the generator are captured in the lambdas below, so every converter this
		/// instance creates uses the same conversion mode.
		/// </summary>
		public ConverterFactory(Func<string, string> filepathGenerator, bool officeConverterForPdfConversion)
		{
			// Takes a function that creates an adapter from a file name and wraps it in a
			// converter. True gives OfficeConverterWithoutCacheForPdfConversion, and false gives
			// OfficeConverterWithCacheForImageConversion with the path generator.
			Func<Func<string, OfficeConverters.IOfficeConverterAdapter>, IConverter> getOfficeConverter = (adapterFactory) =>
			{
				return (officeConverterForPdfConversion)
					? (IConverter)new OfficeConverterWithoutCacheForPdfConversion(adapterFactory)
					: new OfficeConverterWithCacheForImageConversion(adapterFactory, filepathGenerator);
			};

			// The values are factories, not instances, so each CreateInstance call gets a new
			// converter. For example, two EmailMsg requests get two separate converters, each
			// holding its own adapter factory.
			Mapping = new Dictionary<FileType, Func<IConverter>> {
				{ FileType.Pdf, () => new PdfConverter() },
				{ FileType.Tiff, () => new TiffConverter() },
				{ FileType.Doc, () => getOfficeConverter(fileName => new AsposeWordConverterAdapter(fileName)) },
				{ FileType.Docx, () => getOfficeConverter(fileName => new AsposeWordConverterAdapter(fileName)) },
				{ FileType.Dotx, () => getOfficeConverter(fileName => new AsposeWordConverterAdapter(fileName)) },
				{ FileType.Dotm, () => getOfficeConverter(fileName => new AsposeWordConverterAdapter(fileName)) },
				{ FileType.Xml, () => getOfficeConverter(fileName => new AsposeWordConverterAdapter(fileName)) },
				{ FileType.Eml, () => getOfficeConverter(fileName => new AsposeOutlookConverterAdapter(fileName, FileType.Eml)) },
				{ FileType.Msg, () => getOfficeConverter(fileName => new AsposeOutlookConverterAdapter(fileName, FileType.Msg)) },
				{ FileType.EmailNewOutlook, () => getOfficeConverter(fileName => new AsposeOutlookConverterAdapter(fileName, FileType.EmailNewOutlook)) },
				{ FileType.Ppt, () => getOfficeConverter(fileName => new AsposeSlidesWrapper(fileName)) },
				{ FileType.Pptx, () => getOfficeConverter(fileName => new AsposeSlidesWrapper(fileName)) },
				{ FileType.Pptm, () => getOfficeConverter(fileName => new AsposeSlidesWrapper(fileName)) },
				{ FileType.Xls, () => getOfficeConverter(fileName => new AsposeExcelConverterAdapter(fileName)) },
				{ FileType.Xlsx, () => getOfficeConverter(fileName => new AsposeExcelConverterAdapter(fileName)) },
				{ FileType.Xlsm, () => getOfficeConverter(fileName => new AsposeExcelConverterAdapter(fileName)) },
				{ FileType.Html, () => getOfficeConverter(fileName => HtmlConverterAdapter.FromFile(fileName, filepathGenerator)) },
				{ FileType.Rtf, () => new TxtConverter() },
				{ FileType.Txt, () => new TxtConverter() },
				{ FileType.Dot, () => getOfficeConverter(fileName => new AsposeWordConverterAdapter(fileName)) },
				{ FileType.ExcelPivot, () => getOfficeConverter(fileName => new AsposeExcelConverterAdapter(fileName)) },
				{ FileType.Odt, () => getOfficeConverter(fileName => new AsposeWordConverterAdapter(fileName)) },
				{ FileType.XInvoice, () => new XmlConverter(filepathGenerator) },
				{ FileType.RTFAnsiArchive, () => new TxtConverter() },
				{ FileType.TransmittableCertificate, () => new TxtConverter() },
				{ FileType.Xlsb, () => getOfficeConverter(fileName => new AsposeWordConverterAdapter(fileName)) },
			};
		}

		#endregion

		#region Public Methods

		public IConverter CreateInstance(PageParameter pageParameter)
		{
			// For a missing key, FirstOrDefault returns the default pair whose Value is null. The
			// next check turns that into a ConvertingException naming the file extension.
			var result = Mapping.FirstOrDefault(m => m.Key == pageParameter.SourceFileType);

			ThrowsAnExceptionIfNoSuitableOfficeConverterIsSpecified(pageParameter, result);

			return result.Value();
		}

		private static void ThrowsAnExceptionIfNoSuitableOfficeConverterIsSpecified(PageParameter pageParameter, KeyValuePair<FileType, Func<IConverter>> result)
		{
			if (result.Value == null) {
				throw new ConvertingException(@"No suitable Converter specified for filetype *" + pageParameter.SourceFileType.ToFileExtension());
			}
		}

		#endregion

		#region Fields

		internal readonly IDictionary<FileType, Func<IConverter>> Mapping;

		#endregion
	}
}
