/*
 * Adds nothing to ZINS; it is the same rate record under another XML type name.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class LRG : ZINS
    {
    }
}
