/*
 * Serves as the base for every service-side module class. It fixes the component to Services and
 * lists the module numbers from which each derived class picks its MODULE constant. Derived
 * classes combine these with DOMAIN and the Application value in their Create method.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
	public abstract class ServiceComponent : ViewerApplication
	{
		protected const Component COMPONENT = Component.Services;

		/// <summary>
		/// Members run from 1 to 37 with no gaps, and None is 0. Each number keys one module's
		/// codes, so a new module should take 38 and existing values should stay the same. For
		/// example, ConverterEngine is 7 and TiffPage is 12.
		/// </summary>
		protected enum Module
		{
			None = 0,
			ConverterService = 1,
			PrintService = 2,
			AnnotationService = 3,
			EvoHtmlToPdfWrapper = 4,
			GdPictureImagingWrapper = 5,
			GdPicturePdfWrapper = 6,
			ConverterEngine = 7,
			ImageConverter = 8,
			OfficeConverter = 9,
			PdfDocument = 10,
			TiffDocument = 11,
			TiffPage = 12,
			AsposePdfWrapper = 13,
			XslWrapper = 14,
			ConverterServiceAppSettings = 15,
			CompositionContainerBuilder = 16,
			TorderelComponentResolver = 17,
			ServiceClientExecutor = 18,
			GdiWrapper = 19,
			AsposeExcelConverterAdapter = 20,
			TxtConverter = 21,
			PrintConverterDisposable = 22,
			XmlConverter = 23,
			AsposeOutlookConverterAdapter = 24,
			AsposeSlidesWrapper = 25,
			AsposeTxtConverterAdapter = 26,
			AsposeWordConverterAdapter = 27,
			HtmlConverterAdapter = 28,
			ConversionProcessProblemAnalyzerInService = 29,
			ConversionProcessProblemAnalyzer = 30,
			GdPictureWrapperBase = 31,
			SynchronizedProcessAdapterFactory = 32,
			Bootstrapper = 33,
			ApplicationServer = 34,
			ServiceHostAdapter = 35,
			AttachmentExtractionHelper = 36,
			ServiceHostProcessManager = 37,
		}
	}
}
