/*
 * Loads XPS files through WPF's XpsDocument and wraps each fixed page in an XpsPage, without the
 * converting engine. CreatePagesFromDocument opens the package read-only and flattens every
 * document of its fixed document sequence into one page list via GetAllPages. It closes the
 * package once the pages are built. Dispose closes it as well if it is still referenced.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Model.Pages;
using Torderel.DocumentViewer.Utils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;

namespace Torderel.DocumentViewer.Model.DocumentParts
{
    public class XpsDocumentPart : DownloadableDocumentPart
    {
        #region private fields
        private XpsDocument _xpsDocument;

        #endregion

        #region constructors

        public XpsDocumentPart(DocumentBase ownerDocument) : base(ownerDocument)
        {
        }

        public static IList<FileType> GetSupportedFormats()
        {
            return new List<FileType>
            {
                FileType.Xps,
            };
        }

        #endregion

        /// <summary>
        /// Walks the sequence's references in order and concatenates their pages; a reference whose
        /// document comes back null is skipped. For example, documents of 3 and 2 pages give 5
        /// entries.
        /// </summary>
        public static List<PageContent> GetAllPages(FixedDocumentSequence documentSequence)
        {
            var references = documentSequence.References;
            var allPages = new List<PageContent>();
            foreach (DocumentReference reference in references)
            {
                var document = reference.GetDocument(false);
                if (document != null)
                {
                    allPages.AddRange(document.Pages);
                }
            }
            return allPages;


        }

        protected override ObservableCollection<IPage> CreatePagesFromDocument(FileType fileType, string filePath)
        {
            var newPages = new ObservableCollection<IPage>();
            _xpsDocument = new XpsDocument(filePath, FileAccess.Read, CompressionOption.NotCompressed);
            var documentSequencePaginator = _xpsDocument.GetFixedDocumentSequence();
            // With no sequence an empty collection is returned, and the package stays open until
            // Dispose.
            if (documentSequencePaginator == null)
            {
                return newPages;
            }

            var pages = GetAllPages(documentSequencePaginator);

            // PageIndex runs across all documents of the sequence, not per document.
            for (var i = 0; i < pages.Count; i++)
            {
                var documentSequence =
                    new Pages.XpsPage(OnPageRotated, RequestedDpi) { PageIndex = i, PageNumber = FirstPageNumber + i, Fixed = pages[i] };
                newPages.Add(documentSequence);
            }
            _xpsDocument.Close();

            return newPages;
        }

        /// <summary>
        /// Closing and clearing the field means a repeated Dispose does not close the package
        /// again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_xpsDocument != null)
            {
                _xpsDocument.Close();
                _xpsDocument = null;
            }

            base.Dispose(disposing);
        }
    }
}
