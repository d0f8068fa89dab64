/*
 * An INST subclass with no fields of its own, differing only in type name.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class IHK : INST
    {
    }
}
