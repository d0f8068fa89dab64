// Stand-in for the new DMS: the list file of the classic export (<XmlFundstellenListe><XmlFundstelle>...), read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("XmlFundstellenListe")]
    public class XmlFundstellenListe
    {
        [XmlElement("XmlFundstelle")]
        public List<XmlFundstelle> XmlFundstelle { get; set; } = new List<XmlFundstelle>();
    }
}
