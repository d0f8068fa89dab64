// Stand-in for the new DMS: a document class assigned to a document state.
namespace PeldeRel.Business.DocumentWorkflow
{
    public class DocumentClass
    {
        public int Id { get; set; }
    }
}
