// Stand-in for the new DMS: the list file of the classic export (<XmlEreignisListe><XmlEreignis>...), read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("XmlEreignisListe")]
    public class XmlEreignisListe
    {
        [XmlElement("XmlEreignis")]
        public List<XmlEreignis> XmlEreignis { get; set; } = new List<XmlEreignis>();
    }
}
