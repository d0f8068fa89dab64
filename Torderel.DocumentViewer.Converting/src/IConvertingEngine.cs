/*
 * Operations of the converting engine, whose parameter and result types come from the converter
 * service contract. These cover rendering a page to an image, counting pages, extracting
 * attachments and turning an XML invoice into HTML. Start launches the engine's host from an
 * application path and log file. The timeout defaults to zero and the connection id defaults to
 * null.
 */
using System;
using Torderel.DocumentViewer.Contracts.Enums;
using IConverterServiceConvertParameter = Torderel.DocumentViewer.IConverterService.ConvertParameter;
using IConverterServiceConvertedPage = Torderel.DocumentViewer.IConverterService.ConvertedPage;
using PageParameterIConverterService = Torderel.DocumentViewer.IConverterService.PageParameter;
using ExtractAttachmentsResultIConverterService = Torderel.DocumentViewer.IConverterService.ExtractAttachmentsResult;

namespace Torderel.DocumentViewer.Converting
{
    public interface IConvertingEngine
    {
        IConverterServiceConvertedPage ConvertToImage(IConverterServiceConvertParameter convertParameter);

        int GetPageCount(PageParameterIConverterService pageParameter);

        void Start(string converterServiceHostApplication, string pathToLogFile, TimeSpan serverTimeout = new TimeSpan(), string connectionId = null);

        ExtractAttachmentsResultIConverterService ExtractAttachments(string containerFile, FileType fileType);

        bool ConvertXmlInvoiceToHtml(string filePath, string outputFilePath);

        bool XInvoiceToHtmlSupported { get; }
    }
}
