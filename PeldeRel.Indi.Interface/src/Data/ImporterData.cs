namespace PeldeRel.Indi.Interface.Data
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// The importer entries of the ImporterConfiguration.
    /// </summary>
    public class ImporterData
    {
        [XmlArray("Importers")]
        [XmlArrayItem("Importer")]
        public List<ImporterXml> Importers { get; set; } = new List<ImporterXml>();
    }
}
