// Stand-in for the new DMS: the list file of the classic export (<XmlEreignisTypListe><XmlEreignisTyp>...), read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("XmlEreignisTypListe")]
    public class XmlEreignisTypListe
    {
        [XmlElement("XmlEreignisTyp")]
        public List<XmlEreignisTyp> XmlEreignisTyp { get; set; } = new List<XmlEreignisTyp>();
    }
}
