namespace PeldeRel.Indi.Interface.Data
{
    using System.Xml.Serialization;

    /// <summary>
    /// One importer of the configuration: its key (the importer's full type name), whether it runs, and its place.
    /// </summary>
    public class ImporterXml
    {
        [XmlAttribute("key")]
        public string Key { get; set; }

        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        [XmlAttribute("order")]
        public int OrderKeyIndex { get; set; }
    }
}
