/*
 * The rest of ConvertingEngineDocumentPart: the constructor the PDF, TIFF and Office parts call,
 * which reads streams through a StreamDownloader and saves extracted attachments as files in a new
 * numbered temp folder each.
 */
using System.IO;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.FileManagement;

namespace Torderel.DocumentViewer.Model.DocumentParts
{
    public abstract partial class ConvertingEngineDocumentPart
    {
        protected ConvertingEngineDocumentPart(DocumentBase ownerDocument, IConvertingEngine convertEngine)
            : this(ownerDocument, convertEngine, new StreamDownloader(), new DirectoryFilepathGenerator().Generate, File.WriteAllBytes)
        {
        }
    }
}
