/*
 * Declares no members, so it carries exactly ZINS's date and rate fields.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class SRF : ZINS
    {
    }
}
