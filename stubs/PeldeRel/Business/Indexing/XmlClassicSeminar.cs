// Stand-in for the new DMS: a seminar of the classic export XML, read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System;

    public class XmlClassicSeminar
    {
        public string Kennung { get; set; }

        public string Name { get; set; }

        public DateTime Von { get; set; }

        public DateTime Bis { get; set; }

        public DateTime Loeschdatum { get; set; }

        public string Schluessel { get; set; }
    }
}
