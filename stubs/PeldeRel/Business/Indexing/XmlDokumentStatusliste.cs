// Stand-in for the new DMS: the list file of the classic export (<XmlDokumentStatusliste><XmlDokumentStatus>...), read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("XmlDokumentStatusliste")]
    public class XmlDokumentStatusliste
    {
        [XmlElement("XmlDokumentStatus")]
        public List<XmlDokumentStatus> XmlDokumentStatus { get; set; } = new List<XmlDokumentStatus>();
    }
}
