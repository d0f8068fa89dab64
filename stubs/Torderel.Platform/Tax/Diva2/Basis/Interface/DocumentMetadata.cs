// Stand-in for the Diva2 mailbox client's document metadata: tax type, document type, year, client and file name.
namespace Torderel.Tax.Diva2.Basis.Interface
{
    using System;

    public class DocumentMetadata
    {
        public string TaxType { get; set; }

        public string Type { get; set; }

        public int? Year { get; set; }

        public string MasterClientNumber { get; set; }

        public DateTime Date { get; set; }

        public string FileName { get; set; }
    }
}
