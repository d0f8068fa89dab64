/*
 * One request of the mask control or of a recycle-bin action: the archive (document context) it works on, the
 * mask and index mask, the update mode, the selected documents (unique ids, separated by ';') and the counts of the
 * selected and of all documents; UseOnlySelected is set by the prerequisites check.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions
{
    public class MultiIndexRequestData
    {
        public string ArchiveName { get; set; }

        public string UpdateMode { get; set; }

        public object Mask { get; set; }

        public string IndexMask { get; set; }

        public string SelectedDocuments { get; set; }

        public int SelectedDocumentsCount { get; set; }

        public int AllDocumentsCount { get; set; }

        public bool UseOnlySelected { get; set; }
    }
}
