// Stand-in for the new DMS: the list file of the classic export (<XmlClassicPersonenListe><XmlClassicPerson>...), read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("XmlClassicPersonenListe")]
    public class XmlClassicPersonenListe
    {
        [XmlElement("XmlClassicPerson")]
        public List<XmlClassicPerson> XmlClassicPerson { get; set; } = new List<XmlClassicPerson>();
    }
}
