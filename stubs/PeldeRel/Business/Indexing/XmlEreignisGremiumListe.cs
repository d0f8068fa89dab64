// Stand-in for the new DMS: the list file of the classic export (<XmlEreignisGremiumListe><XmlEreignisGremium>...), read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("XmlEreignisGremiumListe")]
    public class XmlEreignisGremiumListe
    {
        [XmlElement("XmlEreignisGremium")]
        public List<XmlEreignisGremium> XmlEreignisGremium { get; set; } = new List<XmlEreignisGremium>();
    }
}
