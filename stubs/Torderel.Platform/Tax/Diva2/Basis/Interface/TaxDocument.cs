// Stand-in for the Diva2 mailbox client's document: its id, its metadata and its file content.
namespace Torderel.Tax.Diva2.Basis.Interface
{
    using System;
    using System.IO;

    public class TaxDocument
    {
        public Guid Id { get; set; }

        public DocumentMetadata Metadata { get; set; }

        public Stream Content { get; set; }
    }
}
