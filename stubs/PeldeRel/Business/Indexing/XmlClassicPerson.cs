// Stand-in for the new DMS: a person (business object) of the classic export XML, read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System;

    public class XmlClassicPerson
    {
        public string ClassicId { get; set; }

        public string Kennnummer { get; set; }

        public string Name { get; set; }

        public string Ort { get; set; }

        public string Strasse { get; set; }

        public string Debitorenkonto { get; set; }

        public string Personentyp { get; set; }

        public bool MitgliedJN { get; set; }

        public DateTime Loeschdatum { get; set; }
    }
}
