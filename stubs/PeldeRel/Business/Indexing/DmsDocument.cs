// Stand-in for the new DMS: a document of the document database.
namespace PeldeRel.Business.Indexing
{
    using System;

    public class DmsDocument
    {
        public int Id { get; set; }

        public Guid UniqueDocumentId { get; set; }

        public int ExternalDocumentId { get; set; }

        public string Description { get; set; }
    }
}
