/*
 * Reads the attachments of an XML e-invoice file through an XslWrapper and turns them into
 * attachment results. Each item's FileName, MimeType, FileContent and Description are read by
 * property name. Items marked "external" become internet-shortcut .url files holding the link, and
 * all others are decoded from base64. The XslWrapper is created per document and disposed with it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Torderel.DocumentViewer.ConverterService.ApiWrapper.Xsl;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.ConverterService.Extensions;

namespace Torderel.DocumentViewer.ConverterService.Documents
{
    public class XmlXInvoiceDocument : IXmlXInvoiceDocument
    {
        private readonly string _filePath;
        private readonly XslWrapper _xslWrapper = new XslWrapper();

        public XmlXInvoiceDocument(string filePath)
        {
            _filePath = filePath;
        }

        public void Dispose()
        {
            _xslWrapper?.Dispose();
        }

        public IEnumerable<AttachmentResult> GetAttachments()
        {
            IList<AttachmentResult> results = new List<AttachmentResult>();
            // If the wrapper cannot read attachments, the result is an empty list, not an error.
            if (_xslWrapper.TryGetAttachments(_filePath, out var attachmentCollection))
            {
                // The collection is handled as plain objects, so each value is fetched by property
                // name, not by a typed member.
                foreach (var attachment in (IEnumerable<object>)attachmentCollection)
                {
                    var fileName = attachment.GetPropertyValue<string>(@"FileName");
                    var mimeType = attachment.GetPropertyValue<string>(@"MimeType");
                    var fileContent = attachment.GetPropertyValue<string>(@"FileContent");
                    var description = attachment.GetPropertyValue<string>(@"Description");

                    if (mimeType == @"external")
                    {
                        CreateExternalReference(results, fileName, fileContent, description);
                    }
                    else
                    {
                        // There is no per-item exception handling, so invalid base64 content
                        // throws a FormatException that ends the whole call.
                        results.Add(new AttachmentResult
                        {
                            Result = new Attachment
                                     {
                                         Filename = fileName,
                                         Description = description,
                                         FileContent = Convert.FromBase64String(fileContent),
                                         IsZugferd = false,
                                         ModificationDate = DateTime.Now
                                     }
                        });
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Turns a link into the text of an INI-style .url file. For example, fileName "terms"
        /// gives "terms.url", containing the header line and then "URL = " followed by the link
        /// from fileContent. ASCII encoding turns any non-ASCII character into '?'.
        /// </summary>
        private void CreateExternalReference(ICollection<AttachmentResult> results, string fileName, string fileContent, string description)
        {
            const string urlFileContent = "[InternetShortcut]\nURL = {0}";
            var reference = string.Format(CultureInfo.InvariantCulture, urlFileContent, fileContent);
            results.Add(new AttachmentResult
            {
                Result = new Attachment
                {
                    Filename = fileName + @".url",
                    Description = description,
                    FileContent = Encoding.ASCII.GetBytes(reference),
                    IsZugferd = false,
                    ModificationDate = DateTime.Now
                }
            });
        }
    }
}
