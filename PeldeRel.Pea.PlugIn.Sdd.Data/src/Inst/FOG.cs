/*
 * Adds a Kategorie element tagged with a Dataelement attribute. The property grid converts the
 * value for display through DataelementValueTypeConverter.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Framework.Dataelements;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class FOG : INST
    {
        [XmlElement]
        [Dataelement(2741, "Torderel.Inst.Intern.Contract.V1_0")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Kategorie { get; set; }
    }
}
