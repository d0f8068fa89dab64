/*
 * Declares nothing beyond INST and serializes as its own XML type.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class FBG : INST
    {
    }
}
