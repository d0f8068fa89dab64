/*
 * Declares no members of its own, so it carries exactly what INST carries.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class OFD : INST
    {
    }
}
