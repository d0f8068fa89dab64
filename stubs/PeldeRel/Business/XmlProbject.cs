// Stand-in for the new DMS: the client (number and name) of a document in the classic export XML.
namespace PeldeRel.Business
{
    public class XmlProbject
    {
        public string Bezeichnung { get; set; }

        public string Bezeichnung2 { get; set; }
    }
}
