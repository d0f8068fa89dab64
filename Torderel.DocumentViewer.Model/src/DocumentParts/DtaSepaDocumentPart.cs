/*
 * Shows a DTA or SEPA payment file as exactly one DtaSepaPage built from the part's
 * FileDefinition, with no conversion. CreatePagesFromDocument ignores the file type and path it is
 * given.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Model.Pages;
using System.Collections.ObjectModel;


namespace Torderel.DocumentViewer.Model.DocumentParts
{
    public class DtaSepaDocumentPart : DownloadableDocumentPart
    {
        public DtaSepaDocumentPart(DocumentBase ownerDocument) : base(ownerDocument)
        {
        }

        protected override ObservableCollection<IPage> CreatePagesFromDocument(FileType fileType, string filePath)
        {
            return new ObservableCollection<IPage>() { new DtaSepaPage(FileDefinition) };
        }
    }
}
