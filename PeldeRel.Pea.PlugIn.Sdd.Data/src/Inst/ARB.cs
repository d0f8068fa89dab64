/*
 * Adds no members to INST; only its XML type name differs.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class ARB : INST
    {
    }
}
