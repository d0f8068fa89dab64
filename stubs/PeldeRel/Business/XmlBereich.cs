// Stand-in for the new DMS: the area (Bereich) of a document in the classic export XML.
namespace PeldeRel.Business
{
    public class XmlBereich
    {
        public string Bezeichnung { get; set; }

        public int Bereicheid { get; set; }
    }
}
