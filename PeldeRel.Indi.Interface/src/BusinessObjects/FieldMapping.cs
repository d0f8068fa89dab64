namespace PeldeRel.Indi.Interface.BusinessObjects
{
    using System.Xml.Serialization;

    /// <summary>
    /// One field of the mapping: the INDI field name and the analyser item key it fills.
    /// </summary>
    public class FieldMapping
    {
        [XmlAttribute("field")]
        public string Field { get; set; }

        [XmlAttribute("key")]
        public string Key { get; set; }
    }
}
