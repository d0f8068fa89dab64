// Stand-in for the new DMS: a folder of a domain's filing plan.
namespace PeldeRel.Business.Indexing
{
    public class Folder
    {
        public int Id { get; set; }

        public int DomainId { get; set; }

        public string Text { get; set; }

        public bool IsAllDocumentsFolder { get; set; }
    }
}
