/*
 * Routes a file to an extractor by its FileType. E-mail types go through the Aspose Outlook
 * adapter, PDFs through PdfDocument, and XML or e-invoice files through XmlXInvoiceDocument. Any
 * other type gets an empty Result rather than an error. PDF and XML failures are caught and
 * returned as the exception message in Error, while exceptions from the e-mail path reach the
 * caller.
 */
using Torderel.DocumentViewer.ConverterService.Converter;
using Torderel.DocumentViewer.ConverterService.Documents;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils.Extensions;
using System;
using System.IO;
using System.Linq;

namespace Torderel.DocumentViewer.ConverterService
{
	/// <summary>
	///     Extracts attachments from EML, MSG, PDF and XML Files.
	/// </summary>
	internal static class AttachmentExtractionHelper
	{
		private const string AttachmentFilePrefix = "Attachment_";

		#region Public Methods

		public static ExtractAttachmentsResult ExtractAttachments(string filename, FileType fileType)
		{
			if (filename == null) {
				throw new ArgumentNullException(nameof(filename));
			}

			// The argument checks throw before any extractor runs, so a missing file ends in an
			// exception, not in an Error result.
			if (!File.Exists(filename)) {
				throw new ArgumentException($"file {filename} does not exist", nameof(filename));
			}

			if (IsEmailType(fileType)) {
				return GetEmailAttachments(filename, fileType);
			}
			if (IsPdfType(fileType)) {
				return GetPdfAttachments(filename);
			}
			if (IsXmlType(fileType)) {
				return GetXmlAttachments(filename);
			}
			return new ExtractAttachmentsResult {
				Result = Enumerable.Empty<AttachmentResult>()
			};
		}

		#endregion

		#region Private Methods

		private static bool IsEmailType(FileType fileType)
		{
			return fileType == FileType.Eml || fileType == FileType.Msg || fileType == FileType.EmailNewOutlook;
		}

		private static bool IsPdfType(FileType fileType)
		{
			return fileType == FileType.Pdf;
		}

		private static bool IsXmlType(FileType fileType)
		{
			return fileType == FileType.XInvoice || fileType == FileType.Xml;
		}

		private static ExtractAttachmentsResult GetPdfAttachments(string filename)
		{
			try {
				using (var pdfDocument = new PdfDocument(filename)) {
					return new ExtractAttachmentsResult {
						Result = pdfDocument.GetAttachments()
					};
				}
			}
			catch (Exception ex) {
				return new ExtractAttachmentsResult {
					Error = ex.Message
				};
			}
		}

		private static ExtractAttachmentsResult GetEmailAttachments(string filename, FileType fileType)
		{
			// The licence is set up before the Aspose-based adapter is constructed and used.
			AsposeLicence.Instance.SetupLicence();

			using (var outlookConverter = new AsposeOutlookConverterAdapter(filename, fileType)) {
				// Each name is built from the prefix, a fresh Guid-derived token and the string
				// the adapter passes in. For "report.pdf" this gives Attachment_<token>report.pdf,
				// so two attachments with the same name do not collide.
				var attachments = outlookConverter.GetAttachments(s => AttachmentFilePrefix + Guid.NewGuid().ToTwentyDigitString() + s);
				return new ExtractAttachmentsResult {
					Result = attachments.Select(attachment => new AttachmentResult { Result = attachment })
				};
			}
		}

		private static ExtractAttachmentsResult GetXmlAttachments(string filename)
		{
			try {
				if (!File.Exists(filename)) {
					// Returns null instead of a result object if the file is gone by this point.
					return null;
				}

				using (var xInvoiceDocument = new XmlXInvoiceDocument(filename)) {
					return new ExtractAttachmentsResult {
						Result = xInvoiceDocument.GetAttachments()
					};
				}
			}
			catch (Exception ex) {
				return new ExtractAttachmentsResult {
					Error = ex.Message
				};
			}
		}

		#endregion
	}
}
