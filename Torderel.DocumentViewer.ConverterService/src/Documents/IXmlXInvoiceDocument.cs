/*
 * Contract for a disposable XML invoice document that lists its attachments.
 */
using System;
using System.Collections.Generic;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.ConverterService.Documents
{
    public interface IXmlXInvoiceDocument : IDisposable
    {
        IEnumerable<AttachmentResult> GetAttachments();
    }
}
