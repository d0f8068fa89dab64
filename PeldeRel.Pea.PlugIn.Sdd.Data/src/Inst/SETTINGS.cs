/*
 * Holds one setting as a key and value pair, both kept as unparsed text.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class SETTINGS
    {
        [XmlElement]
        public virtual string Key { get; set; }

        [XmlElement]
        public virtual string Value { get; set; }
    }
}
