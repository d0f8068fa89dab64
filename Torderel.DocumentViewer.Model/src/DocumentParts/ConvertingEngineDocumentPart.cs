/*
 * Builds the page list for a document that an IConvertingEngine converts, and pulls embedded
 * attachments out of it. CreatePagesFromDocument asks the engine for a page count and has the
 * subclass's CreatePage build one page per index, each given SetErrorPage as its failure callback.
 * ExtractAttachments saves each extracted file through the injected path generator and file saver.
 * It inserts the file's attachment entry right after this part's container entry. It then either
 * inserts a new document part after this one or searches that part for nested attachments. Both
 * follow-up steps are queued on the current dispatcher instead of running inline.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Model.Pages;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Torderel.DocumentViewer.Model.DocumentParts
{
    /// <summary>
    /// Defines a part of a document.
    /// </summary>
    public abstract partial class ConvertingEngineDocumentPart : DownloadableDocumentPart
    {
    	#region Fields
        private readonly IConvertingEngine _convertEngine;
        /// <summary>
        /// Maps an attachment's file name to the path where its extracted bytes are written.
        /// </summary>
        private readonly Func<string, string> _filepathGenerator;
        /// <summary>
        /// Writes the bytes to the generated path before the attachment entry and document part for
        /// that path are created.
        /// </summary>
        private readonly Action<string, byte[]> _fileSaver;
		#endregion

        #region abstract members
        /// <summary>
        /// Builds the page at a zero-based index; the callback handed in is always SetErrorPage.
        /// </summary>
        protected abstract IPage CreatePage(FileType sourceFileType, int pageIndex, string filePath, IConvertingEngine convertingEngine, Action pageConversionErrorCallback);

        #endregion

        #region constructors

        protected ConvertingEngineDocumentPart(DocumentBase ownerDocument, IConvertingEngine convertEngine, IStreamDownloader streamDownloader, Func<string, string> filepathGenerator, Action<string, byte[]> fileSaver)
            : base(ownerDocument, streamDownloader)
        {
            _convertEngine = convertEngine;
            _filepathGenerator = filepathGenerator;
            _fileSaver = fileSaver;
        }

        #endregion

        #region methods

        protected override ObservableCollection<IPage> CreatePagesFromDocument(FileType fileType, string filePath)
        {
            var newPages = new ObservableCollection<IPage>();

            int pageCount;
            // Only TIFF gets a fallback count from the image helper when the engine throws; for
            // every other type the engine's exception propagates to the caller.
            try
            {
                pageCount = _convertEngine.GetPageCount(new PageParameter { FileName = filePath, SourceFileType = fileType });
            }
            catch (Exception)
            {
                if (fileType != FileType.Tiff)
                    throw;

                pageCount = ImageLoadingHelper.GetPageCountFromPath(filePath);
            }

            // A page count of zero yields an empty collection.
            for (var i = 0; i < pageCount; i++)
            {
                newPages.Add(CreatePage(fileType, i, filePath, _convertEngine, SetErrorPage));
            }

            return newPages;
        }

        private int GetIndexOfContainerAttachment()
        {
            // When the list is empty, one hidden, empty placeholder is added per DocumentPartBase,
            // so every part has a container entry to insert after. For example, three parts give
            // three placeholders.
            if (!OwnerDocument.Attachments.Attachments.Any())
            {
                OwnerDocument.DocumentParts.OfType<DocumentPartBase>().ToList().ForEach(part =>
                {
                    // Create an empty, hidden attachment for each document part
                    OwnerDocument.Attachments.AddHeftungBase(new AttachmentBase()
                    {
                        FilePath = part.GetFilePath(),
                        Visibility = Visibility.Collapsed,
                        Filename = "",
                        FileContent = new byte[0],
                        Description = ""
                    });
                });
            }

            var index = OwnerDocument.Attachments.Attachments.IndexOf(OwnerDocument.Attachments.Attachments.FirstOrDefault(IsEqualTo));
            if (index != -1)
            {
                return index;
            }

            // With no matching entry the last index is returned; on a still-empty list that is -1,
            // so inserts land at index 0.
            return OwnerDocument.Attachments.Attachments.Count - 1;
        }

        public override void ExtractAttachments(FileType fileType, string filePath)
        {
            var extractionResult = _convertEngine.ExtractAttachments(filePath, fileType);
            var attachmentsModel = OwnerDocument.Attachments;
            // A failed extraction as a whole sets GeneralError and adds nothing.
            if (!extractionResult.HasResult)
            {
                attachmentsModel.GeneralError = true;
                return;
            }

            // Both insert positions are computed once before the loop and stay fixed while items
            // are inserted.
            var startIndexOfContainerAttachment = GetIndexOfContainerAttachment();
            var indexOfDocumentPart = OwnerDocument.DocumentParts.ToList().IndexOf(this);

            // Each item is inserted at the same fixed position, pushing earlier inserts down, so
            // reversing keeps the extracted order: A, B, C are inserted as C, then B, then A,
            // which ends as A, B, C.
            var reversedAttachmentsFromAttachmentExtraction = extractionResult.Result.Reverse();

            foreach (var attachmentResult in reversedAttachmentsFromAttachmentExtraction)
            {
                if (attachmentResult.HasResult)
                {
                    var attachment = attachmentResult.Result;
                    var axtractedFilePath = _filepathGenerator(attachment.Filename);
                    _fileSaver(axtractedFilePath, attachment.FileContent);
                    var attachmentBase = AttachmentBase.FromAttachment(attachment, axtractedFilePath);
                    var documentPart = FromAttachment(axtractedFilePath, OwnerDocument);

                    OwnerDocument.Attachments.InsertHeftungBase(startIndexOfContainerAttachment + 1, attachmentBase);

                    // Falls wir die Anlagen anzeigen und es sich nicht um einen ZUGFeRD-Anhang handelt
                    if (ShowPagesOfAttachments && !attachment.IsZugferd)
                    {
                        // The new part lands right after this one and is realized later with this
                        // part's DPI and attachment setting.
                        OwnerDocument.InsertDocumentPart(indexOfDocumentPart + 1, documentPart);
                        RealizeDocumentPart(documentPart);
                    }
                    // Falls wir die Anlagen nicht anzeigen, extrahieren wir nur deren Attachments (verschachtelter Anhang!)
                    else
                    {
                        // ZUGFeRD attachments, and all attachments when pages are hidden, get no
                        // pages, but their nested attachments are still extracted.
                        ExtractAttachmentsfromPart(documentPart, documentPart.FileDefinition.FileType, axtractedFilePath);
                    }
                }
                else
                {
                    // A single failed attachment is counted, and the remaining ones are still
                    // processed.
                    attachmentsModel.ErrorCount++;
                }
            }
        }

        private void RealizeDocumentPart(IVirtualizedItem documentPart)
        {
            // BeginInvoke queues the work on the calling thread's dispatcher, so it runs after
            // ExtractAttachments returns and all inserts are done.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                    documentPart.Realize(new RealizeDocParam(RequestedDpi, ShowPagesOfAttachments))));
        }

        private void ExtractAttachmentsfromPart(IVirtualizedItem documentPart, FileType fileType, string path)
        {
            // Parts that are not DownloadableDocumentPart are skipped without error.
            var part = documentPart as DownloadableDocumentPart;
            if (part == null)
            {
                return;
            }

            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => part.ExtractAttachments(fileType, path)));
        }

        #endregion
    }
}
