// Stand-in for the new DMS: a user of the classic export XML (name and the DMS user id it was imported as).
namespace PeldeRel.Business.Indexing
{
    public class XmlBenutzer
    {
        public string Name { get; set; }

        public int Benutzerid { get; set; }
    }
}
