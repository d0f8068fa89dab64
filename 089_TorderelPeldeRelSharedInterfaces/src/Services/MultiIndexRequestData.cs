/*
 * A snapshot of an index mask and its document selection, handed to the multi-index and document-action services.
 */
using Torderel.PeldeRel.Shared.Saperion;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public class MultiIndexRequestData
    {
        public string ArchiveName { get; set; }
        public string UpdateMode { get; set; }
        public IMask Mask { get; set; }
        public string IndexMask { get; set; }
        public string SelectedDocuments { get; set; }
        public int SelectedDocumentsCount { get; set; }
        public int AllDocumentsCount { get; set; }
        public bool UseOnlySelected { get; set; }
    }
}
