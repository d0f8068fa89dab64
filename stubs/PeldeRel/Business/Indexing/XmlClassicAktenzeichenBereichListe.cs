// Stand-in for the new DMS: the list file of the classic export (<XmlClassicAktenzeichenBereichListe><XmlClassicAktenzeichenBereich>...), read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("XmlClassicAktenzeichenBereichListe")]
    public class XmlClassicAktenzeichenBereichListe
    {
        [XmlElement("XmlClassicAktenzeichenBereich")]
        public List<XmlClassicAktenzeichenBereich> XmlClassicAktenzeichenBereich { get; set; } = new List<XmlClassicAktenzeichenBereich>();
    }
}
