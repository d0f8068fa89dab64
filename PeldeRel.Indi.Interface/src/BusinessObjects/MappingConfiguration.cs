namespace PeldeRel.Indi.Interface.BusinessObjects
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// The field mapping of the INDI import: which analyser item each field of an INDI file fills.
    /// </summary>
    public class MappingConfiguration
    {
        [XmlArray("Mappings")]
        [XmlArrayItem("Mapping")]
        public List<FieldMapping> Mappings { get; set; } = new List<FieldMapping>();
    }
}
