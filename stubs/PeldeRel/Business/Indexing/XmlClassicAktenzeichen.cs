// Stand-in for the new DMS: a file number of the classic export XML, read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System;

    public class XmlClassicAktenzeichen
    {
        public string Aktenzeichen { get; set; }

        public string Bereich { get; set; }

        public string Zusatz { get; set; }

        public string Bezeichnung { get; set; }

        public string Ersteller { get; set; }

        public string Erlediger { get; set; }

        public string ErledigtVon { get; set; }

        public DateTime Erledigungsdatum { get; set; }

        public DateTime Loeschdatum { get; set; }

        public string PersonenId { get; set; }
    }
}
