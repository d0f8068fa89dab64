/*
 * Loads an e-mail into an Aspose.Email message, adjusts it once, and serves it through the office
 * converter adapter contract. For page count, TIFF rendering and PDF export, GetDocument saves the
 * message to MHT in memory, with the header and attachments, and loads that into a new
 * Aspose.Words document. Every one of these calls repeats that round trip, and the message is the
 * only shared state. Attachments are read straight from the message, copied to byte arrays, and
 * named from their own name or from the caller's factory. Dispose releases the message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Aspose.Email;
using Aspose.Email.Mime;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.ConverterService.Extensions;
using Torderel.DocumentViewer.ConverterService.ProblemAnalyzer;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.FileSystem;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Attachment = Torderel.DocumentViewer.IConverterService.Attachment;
using Document = Aspose.Words.Document;
using LoadOptions = Aspose.Email.LoadOptions;
using MailMessage = Aspose.Email.MailMessage;
using SaveOptions = Aspose.Email.SaveOptions;

namespace Torderel.DocumentViewer.ConverterService.OfficeConverters
{
    public class AsposeOutlookConverterAdapter : IOfficeConverterAdapter, IDisposable
    {
        private readonly MailMessage _mailMessage;

        /// <summary>
        /// Eml and Mhtml get their own load options, and Mhtml keeps TNEF attachments. Every other
        /// file type, Unknown included, is loaded as MSG.
        /// </summary>
        private static LoadOptions ToMessageFormat(FileType fileType)
        {
            switch (fileType)
            {
                case FileType.Eml:
                    return new EmlLoadOptions();
                case FileType.Mht:
                    return new MhtmlLoadOptions { PreserveTnefAttachments = true };
                default:
                    return new MsgLoadOptions();
            }
        }

        private static MailMessage GetMailMessage(string filename, LoadOptions loadOptions)
        {
            using (new TraceScope(AsposeOutlookConverterAdapterModule.GetMailMessage, "Loads filename to mailMessage MailMessage.Load"))
            {
                // The file stream is closed as soon as Load returns, so the adapter keeps only the
                // loaded message.
                using (var stream = ReadOnlyFileStreamHelper.Open(filename))
                {
                    return MailMessage.Load(stream, loadOptions);
                }
            }
        }

        /// <summary>
        /// The file is loaded and parsed before the other constructor runs, so a load failure
        /// throws before any adapter state exists.
        /// </summary>
        public AsposeOutlookConverterAdapter(string fileName, FileType fileType)
            : this(GetMailMessage(fileName, ToMessageFormat(fileType)))
        {
        }

        /// <summary>
        /// Takes ownership of the message, which Dispose later disposes. BeautifyFromAddress and
        /// CorrectTimeZone are applied once here, so every later render starts from the adjusted
        /// message.
        /// </summary>
        public AsposeOutlookConverterAdapter(MailMessage mailMessage)
        {
            mailMessage.BeautifyFromAddress();
            _mailMessage = mailMessage;
            _mailMessage.CorrectTimeZone();
        }

        /// <summary>
        /// Builds a fresh document on every call, with nothing cached. WriteHeader puts the mail
        /// header onto the rendered pages, and SaveAttachments keeps attachments in the MHT output.
        /// </summary>
        private Document GetDocument()
        {
            using (new TraceScope(AsposeOutlookConverterAdapterModule.GetDocument, @"#Analyze saves mail message _mailMessage.Save and creates document"))
            {
                using (var stream = new MemoryStream())
                {
                    _mailMessage.Save(stream, new MhtSaveOptions
                    {
                        MhtFormatOptions = MhtFormatOptions.WriteHeader | MhtFormatOptions.HideExtraPrintHeader,
                        SaveAttachments = true
                    });

                    // Save leaves the stream positioned at its end. Without rewinding, the Words
                    // document would read from the end and find no content.
                    stream.Position = 0;
                    return new Document(stream);
                }
            }
        }

        /// <summary>
        /// A null factory throws before any attachment is read. An empty attachment collection
        /// gives an empty list. Attachments keep their message order, and duplicate names are not
        /// changed.
        /// </summary>
        public IEnumerable<Attachment> GetAttachments(Func<string, string> fileNameFactory)
        {
            using (new TraceScope(AsposeOutlookConverterAdapterModule.GetAttachments, nameof(fileNameFactory)))
            {
                if (fileNameFactory == null)
                {
                    throw new ArgumentNullException(nameof(fileNameFactory));
                }

                var attachments = new List<Attachment>();

                foreach (var attachment in _mailMessage.Attachments)
                {
                    // Named attachments keep a sanitized name. For an unnamed one, the factory
                    // receives the extension mapped from its content type, and that extension is
                    // the factory's only input.
                    var filename = !string.IsNullOrEmpty(attachment.Name) ? GetFileName(attachment) : fileNameFactory(GetFileExtension(attachment.ContentType));
                    attachments.Add(new Attachment
                    {
                        FileContent = SaveToBytes(attachment),
                        Filename = filename
                    });

                    ConversionProcessProblemAnalyzer.CopyConvertedFileToTemp(filename, nameof(AsposeOutlookConverterAdapter) + ".GetAttachments", "attached file");
                }
                return attachments;
            }
        }

        /// <summary>
        /// For example, an attached message named "Re: Offer" with media type message/rfc822
        /// becomes "Re_ Offer.eml", because ':' is an invalid file-name character on Windows.
        /// </summary>
        private static string GetFileName(Aspose.Email.Attachment attachment)
        {
            var filename = ConvertToValidFilename(attachment.Name);
            return IsAttachedEmailMessage(attachment) ? filename + ".eml" : filename;
        }

        private static bool IsAttachedEmailMessage(AttachmentBase attachment)
        {
            // Uses an exact string comparison against the media type.
            return attachment.ContentType.MediaType == "message/rfc822";
        }

        /// <summary>
        /// Each invalid character is replaced by '_', so the length never changes.
        /// </summary>
        private static string ConvertToValidFilename(string filename)
        {
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                filename = filename.Replace(c, '_');
            }
            return filename;
        }

        private static string GetFileExtension(ContentType contentType)
        {
            // A missing content type or media type falls back to the Unknown type's extension.
            // Otherwise the media type is lowercased before lookup, so "Application/PDF" and
            // "application/pdf" map alike.
            return contentType?.MediaType != null ? MimeTypeHelper.GetFileExtensionOrUnknown(contentType.MediaType.ToLowerInvariant()) : FileType.Unknown.ToFileExtension();
        }

        private static byte[] SaveToBytes(AttachmentBase attachment)
        {
            using (new TraceScope(AsposeOutlookConverterAdapterModule.SaveToBytes, @"#Analyze attachment"))
            {
                using (var stream = new MemoryStream())
                {
                    // The attachment's content is written into memory, and ToArray returns the
                    // written bytes.
                    attachment.Save(stream);
                    var fileContent = stream.ToArray();
                    ConversionProcessProblemAnalyzerInService.SaveFileToTemp(fileContent, nameof(AsposeOutlookConverterAdapter) + ".SaveToBytes", "file in bytes");

                    return fileContent;
                }
            }
        }

        /// <summary>
        /// Renders the whole message into a new document just to count its pages. Repeated calls
        /// repeat that work.
        /// </summary>
        public int GetPageCount()
        {
            var document = GetDocument();
            return document.PageCount;
        }

        public void SaveToTiffFile(string tiffFile, int dpi, int pageIndex)
        {
            using (new TraceScope(AsposeOutlookConverterAdapterModule.SaveToTiffFile, "#Analyze saves aspose document into tiff file"))
            {
                var document = GetDocument();
                // The options built from dpi and pageIndex decide which single page is written to
                // the TIFF.
                var imageSaveOptions = ImageSaveOptionsFactory.CreateImageSaveOptions(dpi, pageIndex);
                document.Save(tiffFile, imageSaveOptions);
                ConversionProcessProblemAnalyzer.CopyConvertedFileToTemp(tiffFile, nameof(AsposeOutlookConverterAdapter) + ".SaveToTiffFile"); 
            }
        }

        public void SaveToPdfFile(int startIndex, int count, string filename)
        {
            using (new TraceScope(AsposeOutlookConverterAdapterModule.SaveToPdfFile, "#Analyze saves aspose document into pdf file"))
            {
                var document = GetDocument();
                document.Save(filename, new Aspose.Words.Saving.PdfSaveOptions
                {
                    PageSet = new Aspose.Words.Saving.PageSet(new[] { new Aspose.Words.Saving.PageRange(startIndex, startIndex + count - 1) }),
                    UpdateFields = false,
                    UpdateLastSavedTimeProperty = false
                });
                ConversionProcessProblemAnalyzer.CopyConvertedFileToTemp(filename, nameof(AsposeOutlookConverterAdapter) + ".SaveToPdfFile"); 
            }
        }

        /// <summary>
        /// The message is released here, so the adapter must not be used afterwards.
        /// </summary>
        public void Dispose()
        {
            _mailMessage.Dispose();
        }
    }
}
