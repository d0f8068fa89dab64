/*
 * An empty subclass of INST, distinguished only by its type name.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class BST : INST
    {
    }
}
