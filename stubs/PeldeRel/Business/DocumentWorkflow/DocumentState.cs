// Stand-in for the new DMS: a document state (workflow status of documents).
namespace PeldeRel.Business.DocumentWorkflow
{
    public class DocumentState
    {
        public int Id { get; set; }

        public string Label { get; set; }

        public bool ContextMenu { get; set; }

        public bool ContextLink { get; set; }
    }
}
