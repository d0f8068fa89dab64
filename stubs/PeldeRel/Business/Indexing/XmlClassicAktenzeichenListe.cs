// Stand-in for the new DMS: the list file of the classic export (<XmlClassicAktenzeichenListe><XmlClassicAktenzeichen>...), read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("XmlClassicAktenzeichenListe")]
    public class XmlClassicAktenzeichenListe
    {
        [XmlElement("XmlClassicAktenzeichen")]
        public List<XmlClassicAktenzeichen> XmlClassicAktenzeichen { get; set; } = new List<XmlClassicAktenzeichen>();
    }
}
