/*
 * Adds no members to INST; only its XML type name sets it apart.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class STA : INST
    {
    }
}
