// The classes of the article contract (Torderel.Wawi.Contract.Browse 1.0) that SddController uses and the repo lacks
// (the generator's output for them is missing): the answer with its articles. Plainest working form: XmlSerializer reads
// them from the contract's XML.
namespace PeldeRel.Pea.PlugIn.Sdd.Data
{
    using System;
    using System.Xml.Serialization;

    /// <summary>The answer of an article read: the articles found.</summary>
    [XmlRoot("Wawi", Namespace = "http://xml.torderel.de/Wawi/Browse/v01", IsNullable = false)]
    public class Wawi
    {
        [XmlArrayItem("Artikel", IsNullable = false)]
        public WawiArtikel[] ArtikelDaten { get; set; }
    }

    /// <summary>An article: id, the firm it belongs to (SddId), number, name, last change and deletion version.</summary>
    [XmlType(Namespace = "http://xml.torderel.de/Wawi/Browse/v01")]
    public class WawiArtikel
    {
        [XmlAttribute("ID")]
        public string Id { get; set; }

        public string SddId { get; set; }

        public string Artikelnr { get; set; }

        public string Bezeichnung { get; set; }

        public DateTime AlterationDate { get; set; }

        public int DelVersion { get; set; }
    }
}
