/*
 * Adds nothing to INST; it exists as a separate XML type.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class FAG : INST
    {
    }
}
