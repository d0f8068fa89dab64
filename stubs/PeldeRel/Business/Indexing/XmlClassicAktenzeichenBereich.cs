// Stand-in for the new DMS: a file-number area of the classic export XML, read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System;

    public class XmlClassicAktenzeichenBereich
    {
        public string Bereich { get; set; }

        public string Bezeichnung { get; set; }
    }
}
