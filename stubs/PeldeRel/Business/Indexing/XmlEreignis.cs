// Stand-in for the new DMS: an event (topic) of the classic export XML, read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System;

    public class XmlEreignis
    {
        public string Kuerzel { get; set; }

        public string Kurzbezeichnung { get; set; }

        public string Langbezeichnung { get; set; }

        public DateTime Datum { get; set; }

        public DateTime DatumBis { get; set; }

        public bool Aktiv { get; set; }

        public string Typ { get; set; }

        public string Gremium { get; set; }
    }
}
