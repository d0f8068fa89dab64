// Stand-in for the new DMS: the list file of the classic export (<XmlClassicSeminarListe><XmlClassicSeminar>...), read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("XmlClassicSeminarListe")]
    public class XmlClassicSeminarListe
    {
        [XmlElement("XmlClassicSeminar")]
        public List<XmlClassicSeminar> XmlClassicSeminar { get; set; } = new List<XmlClassicSeminar>();
    }
}
