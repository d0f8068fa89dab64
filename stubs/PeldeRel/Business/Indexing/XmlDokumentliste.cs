// Stand-in for the new DMS: the package list of the classic export (<XmlDokumentliste><XmlDocument>...), read with
// XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("XmlDokumentliste")]
    public class XmlDokumentliste
    {
        [XmlElement("XmlDocument")]
        public List<PeldeRel.Business.XmlDocument> XmlDocument { get; set; } = new List<PeldeRel.Business.XmlDocument>();
    }
}
